using Newtonsoft.Json;
using Sunny.UI;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmIngatlantajoloHuSetting : UIEditForm
    {
    }
}
