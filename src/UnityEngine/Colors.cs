/*
 * Named colors are kept as static fields inside the UnityEngine namespace, so any file that
 * imports that namespace can read them as Colors.name without another using directive. Each value
 * comes from Unity's three-argument Color constructor, which takes red, green and blue between 0
 * and 1 and sets alpha to 1, so every entry here is fully opaque. The fields are public and not
 * readonly, so an assignment anywhere changes what every later reader gets. Color is a struct, so
 * reading a field hands out a copy, and changing that copy leaves the field itself as it was.
 */
namespace UnityEngine {
	/// <summary>
	/// Only static members are declared, so the class is used through its name and never needs an
	/// instance; no field's initializer reads another field, so entries can be added, removed or
	/// reordered freely.
	/// </summary>
	public class Colors {
		/// <summary>
		/// The grays come first, from black up to gainsboro, but not in brightness order: dimgray
		/// is 0.41 per channel, gray 0.50 and darkgray 0.66, so darkgray is lighter than gray.
		/// </summary>
		public static Color black = new Color (0, 0, 0);
		/// <summary>
		/// The three slate grays are not neutral: green and blue sit above red in each, as in 0.18,
		/// 0.31, 0.31 here, which gives a blue-green cast.
		/// </summary>
		public static Color darkslategray = new Color (0.1843137f , 0.3098039f , 0.3098039f);
		public static Color slategray = new Color (0.4392157f , 0.5019608f , 0.5647059f);
		public static Color lightslategray = new Color (0.4666667f , 0.5333334f , 0.6f);
		public static Color dimgray = new Color (0.4117647f , 0.4117647f , 0.4117647f);
		/// <summary>
		/// 0.5019608 equals 128/255 to float precision, so gray sits slightly above the exact
		/// midpoint 0.5.
		/// </summary>
		public static Color gray = new Color (0.5019608f , 0.5019608f , 0.5019608f);
		public static Color darkgray = new Color (0.6627451f , 0.6627451f , 0.6627451f);
		public static Color silver = new Color (0.7529412f , 0.7529412f , 0.7529412f);
		/// <summary>
		/// Spelled lightgrey with an e, while darkgray and gray use an a; callers must write each
		/// name exactly as declared.
		/// </summary>
		public static Color lightgrey = new Color (0.827451f , 0.827451f , 0.827451f);
		public static Color gainsboro = new Color (0.8627451f , 0.8627451f , 0.8627451f);
		/// <summary>
		/// From white the list moves through pale and warm tints and ends in the light browns
		/// burlywood and peru; these are grouped loosely, not sorted by any channel.
		/// </summary>
		public static Color white = new Color (1, 1, 1);
		/// <summary>
		/// An integer literal such as 1 converts to float implicitly, so mixing 1 with values like
		/// 0.9607843f in one call is valid and gives a red channel of exactly 1.0.
		/// </summary>
		public static Color seashell = new Color (1 , 0.9607843f , 0.9333333f);
		public static Color snow = new Color (1 , 0.9803922f , 0.9803922f);
		public static Color ghostwhite = new Color (0.972549f , 0.972549f , 1);
		public static Color floralwhite = new Color (1 , 0.9803922f , 0.9411765f);
		public static Color whitesmoke = new Color (0.9607843f , 0.9607843f , 0.9607843f);
		public static Color aliceblue = new Color (0.9411765f , 0.972549f , 1);
		public static Color azure = new Color (0.9411765f , 1 , 1);
		public static Color oldlace = new Color (0.9921569f , 0.9607843f , 0.9019608f);
		public static Color mintcream = new Color (0.9607843f , 1 , 0.9803922f);
		public static Color papayawhip = new Color (1 , 0.9372549f , 0.8352941f);
		public static Color peachpuff = new Color (1 , 0.854902f , 0.7254902f);
		public static Color linen = new Color (0.9803922f , 0.9411765f , 0.9019608f);
		public static Color palegoldenrod = new Color (0.9333333f , 0.9098039f , 0.6666667f);
		public static Color mistyrose = new Color (1 , 0.8941177f , 0.8823529f);
		public static Color moccasin = new Color (1 , 0.8941177f , 0.7098039f);
		public static Color navajowhite = new Color (1 , 0.8705882f , 0.6784314f);
		public static Color tan = new Color (0.8235294f , 0.7058824f , 0.5490196f);
		public static Color wheat = new Color (0.9607843f , 0.8705882f , 0.7019608f);
		public static Color lightgoldenrodyellow = new Color (0.9803922f , 0.9803922f , 0.8235294f);
		public static Color lightyellow = new Color (1 , 1 , 0.8784314f);
		public static Color cornsilk = new Color (1 , 0.972549f , 0.8627451f);
		public static Color antiquewhite = new Color (0.9803922f , 0.9215686f , 0.8431373f);
		public static Color beige = new Color (0.9607843f , 0.9607843f , 0.8627451f);
		public static Color lemonchiffon = new Color (1 , 0.9803922f , 0.8039216f);
		public static Color ivory = new Color (1 , 1 , 0.9411765f);
		public static Color khaki = new Color (0.9411765f , 0.9019608f , 0.5490196f);
		public static Color lavender = new Color (0.9019608f , 0.9019608f , 0.9803922f);
		public static Color lavenderblush = new Color (1 , 0.9411765f , 0.9607843f);
		public static Color bisque = new Color (1 , 0.8941177f , 0.7686275f);
		public static Color blanchedalmond = new Color (1 , 0.9215686f , 0.8039216f);
		public static Color burlywood = new Color (0.8705882f , 0.7215686f , 0.5294118f);
		public static Color peru = new Color (0.8039216f , 0.5215687f , 0.2470588f);
		/// <summary>
		/// Cyans and blues begin here and run down to darkblue.
		/// </summary>
		public static Color darkturquoise = new Color (0 , 0.8078431f , 0.8196079f);
		public static Color deepskyblue = new Color (0 , 0.7490196f , 1);
		public static Color aquamarine = new Color (0.4980392f , 1 , 0.8313726f);
		public static Color dodgerblue = new Color (0.1176471f , 0.5647059f , 1);
		public static Color cyan = new Color (0 , 1 , 1);
		public static Color honeydew = new Color (0.9411765f , 1 , 0.9411765f);
		public static Color lightskyblue = new Color (0.5294118f , 0.8078431f , 0.9803922f);
		public static Color paleturquoise = new Color (0.6862745f , 0.9333333f , 0.9333333f);
		public static Color lightcyan = new Color (0.8784314f , 1 , 1);
		public static Color lightblue = new Color (0.6784314f , 0.8470588f , 0.9019608f);
		public static Color lightsteelblue = new Color (0.6901961f , 0.7686275f , 0.8705882f);
		public static Color turquoise = new Color (0.2509804f , 0.8784314f , 0.8156863f);
		public static Color mediumturquoise = new Color (0.282353f , 0.8196079f , 0.8f);
		/// <summary>
		/// aqua has the same channels as cyan, (0, 1, 1), but is its own field, so reassigning
		/// either one leaves the other unchanged.
		/// </summary>
		public static Color aqua = new Color (0 , 1 , 1);
		public static Color mediumslateblue = new Color (0.4823529f , 0.4078431f , 0.9333333f);
		public static Color midnightblue = new Color (0.09803922f , 0.09803922f , 0.4392157f);
		public static Color cornflowerblue = new Color (0.3921569f , 0.5843138f , 0.9294118f);
		public static Color mediumblue = new Color (0 , 0 , 0.8039216f);
		public static Color slateblue = new Color (0.4156863f , 0.3529412f , 0.8039216f);
		public static Color steelblue = new Color (0.2745098f , 0.509804f , 0.7058824f);
		/// <summary>
		/// Pure blue, with red and green at 0 and blue at the maximum of 1.
		/// </summary>
		public static Color blue = new Color (0, 0, 1);
		public static Color darkslateblue = new Color (0.282353f , 0.2392157f , 0.5450981f);
		public static Color cadetblue = new Color (0.372549f , 0.6196079f , 0.627451f);
		public static Color skyblue = new Color (0.5294118f , 0.8078431f , 0.9215686f);
		public static Color royalblue = new Color (0.254902f , 0.4117647f , 0.8823529f);
		public static Color powderblue = new Color (0.6901961f , 0.8784314f , 0.9019608f);
		/// <summary>
		/// Despite the names, navy is darker than darkblue: its blue channel is 0.5019608 against
		/// 0.5450981 for darkblue.
		/// </summary>
		public static Color navy = new Color (0 , 0 , 0.5019608f);
		public static Color darkblue = new Color (0 , 0 , 0.5450981f);
		/// <summary>
		/// Purples, violets and pinks follow, starting from blueviolet.
		/// </summary>
		public static Color blueviolet = new Color (0.5411765f , 0.1686275f , 0.8862745f);
		public static Color darkmagenta = new Color (0.5450981f , 0 , 0.5450981f);
		public static Color darkorchid = new Color (0.6f , 0.1960784f , 0.8f);
		public static Color darkviolet = new Color (0.5803922f , 0 , 0.827451f);
		public static Color magenta = new Color (1 , 0 , 1);
		/// <summary>
		/// fuchsia repeats magenta's (1, 0, 1) as a separate field, like aqua and cyan.
		/// </summary>
		public static Color fuchsia = new Color (1 , 0 , 1);
		public static Color mediumvioletred = new Color (0.7803922f , 0.08235294f , 0.5215687f);
		public static Color mediumorchid = new Color (0.7294118f , 0.3333333f , 0.827451f);
		public static Color mediumpurple = new Color (0.5764706f , 0.4392157f , 0.8588235f);
		public static Color crimson = new Color (0.8627451f , 0.07843138f , 0.2352941f);
		public static Color deeppink = new Color (1 , 0.07843138f , 0.5764706f);
		public static Color lightpink = new Color (1 , 0.7137255f , 0.7568628f);
		public static Color hotpink = new Color (1 , 0.4117647f , 0.7058824f);
		public static Color pink = new Color (1 , 0.7529412f , 0.7960784f);
		public static Color plum = new Color (0.8666667f , 0.627451f , 0.8666667f);
		/// <summary>
		/// purple is red and blue at 0.5019608 each, about half of magenta's full channels.
		/// </summary>
		public static Color purple = new Color (0.5019608f , 0 , 0.5019608f);
		public static Color violet = new Color (0.9333333f , 0.509804f , 0.9333333f);
		public static Color thistle = new Color (0.8470588f , 0.7490196f , 0.8470588f);
		public static Color orchid = new Color (0.854902f , 0.4392157f , 0.8392157f);
		public static Color indigo = new Color (0.2941177f , 0 , 0.509804f);
		/// <summary>
		/// Reds, browns and oranges begin here with brown.
		/// </summary>
		public static Color brown = new Color (0.6470588f , 0.1647059f , 0.1647059f);
		public static Color darksalmon = new Color (0.9137255f , 0.5882353f , 0.4784314f);
		public static Color lightcoral = new Color (0.9411765f , 0.5019608f , 0.5019608f);
		public static Color indianred = new Color (0.8039216f , 0.3607843f , 0.3607843f);
		public static Color lightsalmon = new Color (1 , 0.627451f , 0.4784314f);
		public static Color palevioletred = new Color (0.8588235f , 0.4392157f , 0.5764706f);
		public static Color sandybrown = new Color (0.9568627f , 0.6431373f , 0.3764706f);
		public static Color salmon = new Color (0.9803922f , 0.5019608f , 0.4470588f);
		public static Color tomato = new Color (1 , 0.3882353f , 0.2784314f);
		public static Color orangered = new Color (1 , 0.2705882f , 0);
		public static Color red = new Color (1 , 0 , 0);
		/// <summary>
		/// maroon, at 0.5019608 red, is darker than darkred at 0.5450981, the same pattern as navy
		/// and darkblue.
		/// </summary>
		public static Color maroon = new Color (0.5019608f , 0 , 0);
		public static Color darkred = new Color (0.5450981f , 0 , 0);
		public static Color firebrick = new Color (0.6980392f , 0.1333333f , 0.1333333f);
		public static Color chocolate = new Color (0.8235294f , 0.4117647f , 0.1176471f);
		public static Color saddlebrown = new Color (0.5450981f , 0.2705882f , 0.07450981f);
		public static Color sienna = new Color (0.627451f , 0.3215686f , 0.1764706f);
		public static Color rosybrown = new Color (0.7372549f , 0.5607843f , 0.5607843f);
		public static Color coral = new Color (1 , 0.4980392f , 0.3137255f);
		public static Color darkorange = new Color (1 , 0.5490196f , 0);
		public static Color orange = new Color (1 , 0.6470588f , 0);
		public static Color darkgoldenrod = new Color (0.7215686f , 0.5254902f , 0.04313726f);
		/// <summary>
		/// Yellows and greens make up the rest, starting from gold at (1, 0.8431373, 0).
		/// </summary>
		public static Color gold = new Color (1 , 0.8431373f , 0);
		/// <summary>
		/// yellow mixes full red and full green with no blue, (1, 1, 0).
		/// </summary>
		public static Color yellow = new Color (1 , 1 , 0);
		public static Color chartreuse = new Color (0.4980392f , 1 , 0);
		public static Color lawngreen = new Color (0.4862745f , 0.9882353f , 0);
		public static Color lime = new Color (0 , 1 , 0);
		public static Color limegreen = new Color (0.1960784f , 0.8039216f , 0.1960784f);
		public static Color springgreen = new Color (0 , 1 , 0.4980392f);
		public static Color mediumseagreen = new Color (0.2352941f , 0.7019608f , 0.4431373f);
		public static Color greenyellow = new Color (0.6784314f , 1 , 0.1843137f);
		public static Color darkseagreen = new Color (0.5607843f , 0.7372549f , 0.5607843f);
		public static Color lightgreen = new Color (0.5647059f , 0.9333333f , 0.5647059f);
		public static Color palegreen = new Color (0.5960785f , 0.9843137f , 0.5960785f);
		public static Color yellowgreen = new Color (0.6039216f , 0.8039216f , 0.1960784f);
		public static Color seagreen = new Color (0.1803922f , 0.5450981f , 0.3411765f);
		public static Color mediumspringgreen = new Color (0 , 0.9803922f , 0.6039216f);
		public static Color lightseagreen = new Color (0.1254902f , 0.6980392f , 0.6666667f);
		public static Color mediumaquamarine = new Color (0.4f , 0.8039216f , 0.6666667f);
		public static Color forestgreen = new Color (0.1333333f , 0.5450981f , 0.1333333f);
		public static Color darkcyan = new Color (0 , 0.5450981f , 0.5450981f);
		public static Color teal = new Color (0 , 0.5019608f , 0.5019608f);
		public static Color darkgreen = new Color (0 , 0.3921569f , 0);
		public static Color darkolivegreen = new Color (0.3333333f , 0.4196078f , 0.1843137f);
		/// <summary>
		/// green carries only 0.5019608 in its green channel; the full-intensity (0, 1, 0) is lime,
		/// and darkgreen at 0.3921569 is darker still.
		/// </summary>
		public static Color green = new Color (0 , 0.5019608f , 0);
		public static Color olive = new Color (0.5019608f , 0.5019608f , 0);
		public static Color olivedrab = new Color (0.4196078f , 0.5568628f , 0.1372549f);
		public static Color darkkhaki = new Color (0.7411765f , 0.7176471f , 0.4196078f);
		/// <summary>
		/// goldenrod comes last although its channels sit between gold and darkgoldenrod; position
		/// in the list has no effect on any value.
		/// </summary>
		public static Color goldenrod = new Color (0.854902f , 0.6470588f , 0.1254902f);
	}
}
