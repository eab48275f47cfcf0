using System.Collections.Generic;
using System.Security.Cryptography;

public static class Extensions
{
	//리스트 랜덤섞기
	//사용법 : list명.shuffle();
	public static void shuffle<T>(this IList<T> list)
	{        
		// Fisher–Yates shuffle from the back, using cryptographic random bytes.
		RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();

		int n = list.Count;
		while(1 < n){
			byte[] box = new byte[4];
			// Rejection keeps k uniform: only values below the largest multiple of n that fits in
			// four bytes are kept, so each residue appears equally often, for any list length.
			do provider.GetBytes(box);
			while(!(System.BitConverter.ToUInt32(box, 0) < n * (System.UInt32.MaxValue / n)));

			int k = (int)(System.BitConverter.ToUInt32(box, 0) % n);
			// Position n is now final, and later swaps only touch indices below it.
			n--;

			T value = list[k];
			list[k] = list[n];
			list[n] = value;            
		}
	}

	//리스트 랜덤섞기
	//사용법 : list명.shuffle();
	public static void shuffle<T>(this int[] list)
	{        
		RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();

		int n = list.Length;

		while(1 < n){
			byte[] box = new byte[4];

			do provider.GetBytes(box);
			while(!(System.BitConverter.ToUInt32(box, 0) < n * (System.UInt32.MaxValue / n)));

			int k = (int)(System.BitConverter.ToUInt32(box, 0) % n);
			n--;

			int value = list[k];
			list[k] = list[n];
			list[n] = value;            
		}
	}

	//리스트에 해당 값이 들어있는지 확인
	//사용법 : list명.Exist(찾을 값);
	public static bool Exist(this IList<int> list, int N){
		for (int i = 0; i <list.Count; i++) {
			if(list[i] == N){
				return true;
			}
		}
		return false;
	}

}
