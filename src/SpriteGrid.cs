using UnityEngine;

[ExecuteInEditMode]
public class SpriteGrid : MonoBehaviour
{
	/// <summary>
	/// Gap added to the first child's width to give the step between cells.
	/// </summary>
	[Range(0f,2f)]
	public float spacing;
	public int row = 1;
	[Range(0.1f,2f)]
	public float scale = 1.0f;

	void Update ()
	{
		SetGrid ();
	}

	void OnValidate ()
	{
		SetGrid ();
	}

	void OnTransformChildrenChanged(){
		SetGrid ();
	}

	public void Reset(){
		SetGrid ();
	}

	void SetGrid ()
	{
		int e = transform.childCount;

		if (e == 0)
			return;

		// row must not be zero; it starts at 1. col counts only full rows, by integer division.
		int col = e / row;

		float x = 0f;
		float y = 0f;

		transform.GetChild (0).localScale = new Vector3 (scale, scale, 1); 
		// Child 0 must have a Collider2D. Its scale is set first so that the width used for the
		// step reflects it.
		float unitSpace = spacing + (transform.GetChild (0).GetComponent<Collider2D> ().bounds.size.x);

		for (int i = 0; i < e; i++) {
			transform.GetChild (i).localScale = new Vector3 (scale, scale, 1); 
			//X축 계산 블록의 원점 설정을 1/2크기(중심점)로 바꾸기 위한 계산
			//원점을 중심점으로 바꾸는 이유는 나중에 회전할때 문제가 발생해서임
			if (row % 2 == 1) {
				// Centres the cells on the parent. With row 3 the offsets are -1, 0 and 1 step.
				// With row 4 the half-step shift gives -1.5, -0.5, 0.5 and 1.5.
				x = ((i % row) - row / 2) * unitSpace;
			} else {
				x = ((i % row) - row / 2) * unitSpace + unitSpace / 2;
			}
			//Y축 원점설정
			if (col % 2 == 1) {
				y = ((i / row) - col / 2) * unitSpace;
			} else {
				y = ((i / row) - col / 2) * unitSpace + unitSpace / 2;
			}

			transform.GetChild (i).localPosition = new Vector3 (x, y, 0);
		}

	}
}
