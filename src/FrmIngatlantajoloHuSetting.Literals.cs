/*
 * Adds to the settings form a group of public static methods, each of which takes no arguments and
 * returns its own fixed string literal. They hold no state and are not ordered in any way, so any
 * of them can be called at any time and always gives back the same text.
 */
using Newtonsoft.Json;
using Obsalin.Database;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIngatlantajoloHuSetting : UIEditForm
    {
        /// <summary>
        /// Each method here is expression-bodied and returns a compile-time literal. Calling it
        /// builds nothing at run time, and since literals are interned, repeated calls return the
        /// same string instance.
        /// </summary>
        public static string ff6bc4d04e773fab9af0d8e99044949d() => "i7d4iabi8b48if6idi7adf753a4e6f64";
        public static string c559a0c60c026af9f3de520dbae90fe9() => "ii899bci9c8ec15e3ea98i25adciei77";
        public static string iia7i5897bd2i966c5ibf10i082f61b8() => "ibb00f57537i700d5003ibd2a8b7aaea";
        public static string i014425b0di1b9f555bb7i30058be304() => "a26bdbdec012f23614ee8622980bbfeb";
        public static string ccf3f829b27385335e20282a8f243f07() => "e1f1392a7385eb587a18ae5bcbd5f35c";
        public static string ab30a9cfaa1f41588883a3b67e418260() => "f033673c6e7617781fd5516284e511e2";
        public static string ea535c5fe00ea3d3595ca12aa790f767() => "i6c31ebc67b85f3bf08b819186255792";
        public static string i17i799993fa88d9a11ffafb3ie9if54() => "ii1233cife8275a9ed950b7475111d8b";
        public static string e1b4be79cf7a160e5c280932b1a48d36() => "i5c44700aaff34c76545b3c76d3i6cba";
        public static string fb75682f38ca6d644a185af4f5038c8d() => "a4a4f85d7e67002f0419992e4c254e64";
        public static string ced3102fda9f67af2b489d6809dd3694() => "i406ad565285fceed2167bbic9ea6b0e";
        public static string ic340db053a9ifb8d2723242fd68d75e() => "df2e31ba88ad2ecde4568af187c94cb9";
        public static string ieafe41i3272694ba72562i1975ebaeb() => "i5a78482ee3i4i0i499f8a783c4bi54c";
        public static string i12216a99ce4fib772i89b1bc896884c() => "i2ibfb4ecad03a40ba7f5d5687392af3";
        public static string ebf10b6a984341f55e7b2293d2a6b4de() => "da63cb7971787f47d8fef91ec3cc9e76";
        public static string cc6affc9c32193bee60a05fabfa29784() => "ii38926344403bc7b2c0dff9ada97063";
        public static string ic75abd7cib2dab54532e40a47c01638() => "ib2i312fac9036406biaea0ab3aebi6e";
        public static string i91ie14fc4667c142512fd972cdi56b6() => "i4f29a33e72d2c606fcd8i66e9b891c1";
        public static string idfacfca6a69b2fb6ci76966ee7i9778() => "iiidif36a3754d3537c3if104709cc3i";
        public static string ib9i64iafc0ci237ifif2d3b33b95345() => "ibiif0a18a6acea60f1bc7783c7f5331";
        public static string f52972a6fa119b1adeba362ad0e3dbdb() => "fcdf3ee23049e070f8693a690106ae3d";
        /// <summary>
        /// The last three methods follow the same rule as the ones above. None of them reads or
        /// changes the form's controls or session, so they can be called before the form is
        /// constructed.
        /// </summary>
        public static string rerbd25a5e2c3db86bb6c8c729b7cd8c() => "i84e7i1d07add7cc7be0b9dde96e896i";
        public static string rcbe38b4ae26fda477d348d13bda62r2() => "r43504abea79a3d3d7fbfarfbr40cb03";
        public static string ed408b0ecaf2bd4f86262715fe89967a() => "r4c78ra5440caac01r576b9b062aa846";
    }
}
