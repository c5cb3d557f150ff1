using Sunny.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmIngatlantajoloHuSetting
    {
        private void InitializeComponent()
        {
            components = new Container();
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();

            LblLogin = Label(10, 10);
            LblUsername = Label(20, 40);
            Username = Box(160, 37, 220);
            LblPassword = Label(20, 70);
            Password = Box(160, 67, 220);
            Password.PasswordChar = '*';
            LblOptions = Label(10, 105);
            IsSaveOnlyHasPhone = new UICheckBox { Location = new Point(20, 130), Width = 360 };
            LblInterval = Label(10, 165);
            LblIntervalList = Label(20, 195);
            IntervalListMin = Box(160, 192, 50);
            LblDash1 = Label(215, 195, "-", 20);
            IntervalListMax = Box(235, 192, 50);
            LblSecond1 = Label(295, 195);
            LblIntervalNextPage = Label(20, 225);
            IntervalNextPageMin = Box(160, 222, 50);
            LblDash2 = Label(215, 225, "-", 20);
            IntervalNextPageMax = Box(235, 222, 50);
            LblSecond2 = Label(295, 225);
            LblIntervalDetail = Label(20, 255);
            IntervalDetailMin = Box(160, 252, 50);
            LblDash3 = Label(215, 255, "-", 20);
            IntervalDetailMax = Box(235, 252, 50);
            LblSecond3 = Label(295, 255);
            BtnReset = new UISymbolButton { Location = new Point(20, 295), Width = 160 };
            TabOptions.Controls.AddRange(new Control[]
            {
                LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblInterval,
                LblIntervalList, IntervalListMin, LblDash1, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, LblDash2, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, LblDash3, IntervalDetailMax, LblSecond3, BtnReset,
            });

            LblPhoneFormat = Label(10, 13, "Phone format");
            PhoneFormat = new UIComboBox { Location = new Point(160, 10), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
            LblFilterPhoneInitial = Label(10, 48, "Phone starts with");
            FilterPhoneInitial = Box(160, 45, 220);
            FilterPhoneInitialInfo = Label(160, 75, "", 280);
            LblFilterUrls = Label(10, 110);
            FilterUrls = new UITextBox { Location = new Point(10, 135), Size = new Size(420, 180), Multiline = true, ScrollBars = ScrollBars.Vertical };
            TabFilters.Controls.AddRange(new Control[]
            {
                LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblFilterUrls, FilterUrls,
            });

            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new Size(460, 400);

            Load += FrmIngatlantajoloHuSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            btnOK.Click += btnOK_Click;
        }

        static UILabel Label(int x, int y, string text = "", int width = 135)
        {
            return new UILabel { Location = new Point(x, y), Width = width, Text = text };
        }

        static UITextBox Box(int x, int y, int width)
        {
            return new UITextBox { Location = new Point(x, y), Width = width };
        }
    }
}
