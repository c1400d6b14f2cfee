using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin;
partial class FrmYalwaCnSetting
{
    private void InitializeComponent()
    {
        Tab1 = new UITabControl { Dock = DockStyle.Fill };
        TabOptions = new TabPage();
        TabFilters = new TabPage();

        LblLogin = new UILabel { Bounds = new Rectangle(10, 10, 300, 20) };
        LblUsername = new UILabel { Bounds = new Rectangle(20, 35, 110, 20) };
        Username = new UITextBox { Bounds = new Rectangle(140, 32, 200, 23) };
        LblPassword = new UILabel { Bounds = new Rectangle(20, 62, 110, 20) };
        Password = new UITextBox { Bounds = new Rectangle(140, 59, 200, 23), PasswordChar = '*' };
        LblOptions = new UILabel { Bounds = new Rectangle(10, 92, 300, 20) };
        IsSaveOnlyHasPhone = new UICheckBox { Bounds = new Rectangle(20, 115, 400, 22) };
        LblPhoneFormat = new UILabel { Bounds = new Rectangle(20, 142, 110, 20), Text = "Phone format" };
        PhoneFormat = new UIComboBox { Bounds = new Rectangle(140, 139, 200, 23), DropDownStyle = ComboBoxStyle.DropDownList };
        PhoneFormat.Items.AddRange(new object[] { "91########", "86###########" });
        LblFilterPhoneInitial = new UILabel { Bounds = new Rectangle(20, 169, 110, 20), Text = "Phone initials" };
        FilterPhoneInitial = new UITextBox { Bounds = new Rectangle(140, 166, 200, 23) };
        FilterPhoneInitialInfo = new UILabel { Bounds = new Rectangle(140, 193, 300, 20) };
        LblInterval = new UILabel { Bounds = new Rectangle(10, 220, 300, 20) };

        LblIntervalList = new UILabel { Bounds = new Rectangle(20, 248, 110, 20) };
        IntervalListMin = new UITextBox { Bounds = new Rectangle(140, 245, 50, 23) };
        LblTo1 = new UILabel { Bounds = new Rectangle(195, 248, 15, 20), Text = "-" };
        IntervalListMax = new UITextBox { Bounds = new Rectangle(215, 245, 50, 23) };
        LblSecond1 = new UILabel { Bounds = new Rectangle(275, 248, 100, 20) };

        LblIntervalNextPage = new UILabel { Bounds = new Rectangle(20, 275, 110, 20) };
        IntervalNextPageMin = new UITextBox { Bounds = new Rectangle(140, 272, 50, 23) };
        LblTo2 = new UILabel { Bounds = new Rectangle(195, 275, 15, 20), Text = "-" };
        IntervalNextPageMax = new UITextBox { Bounds = new Rectangle(215, 272, 50, 23) };
        LblSecond2 = new UILabel { Bounds = new Rectangle(275, 275, 100, 20) };

        LblIntervalDetail = new UILabel { Bounds = new Rectangle(20, 302, 110, 20) };
        IntervalDetailMin = new UITextBox { Bounds = new Rectangle(140, 299, 50, 23) };
        LblTo3 = new UILabel { Bounds = new Rectangle(195, 302, 15, 20), Text = "-" };
        IntervalDetailMax = new UITextBox { Bounds = new Rectangle(215, 299, 50, 23) };
        LblSecond3 = new UILabel { Bounds = new Rectangle(275, 302, 100, 20) };

        BtnReset = new UISymbolButton { Bounds = new Rectangle(10, 335, 130, 28) };

        LblFilterUrls = new UILabel { Bounds = new Rectangle(10, 10, 400, 20) };
        FilterUrls = new UITextBox { Bounds = new Rectangle(10, 35, 420, 300), Multiline = true, ScrollBars = ScrollBars.Vertical };

        TabOptions.Controls.AddRange(new Control[] {
            LblLogin, LblUsername, Username, LblPassword, Password,
            LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
            LblInterval, LblIntervalList, IntervalListMin, LblTo1, IntervalListMax, LblSecond1,
            LblIntervalNextPage, IntervalNextPageMin, LblTo2, IntervalNextPageMax, LblSecond2,
            LblIntervalDetail, IntervalDetailMin, LblTo3, IntervalDetailMax, LblSecond3, BtnReset });
        TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
        Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
        Controls.Add(Tab1);
        // Docked last, so that it fills what the OK and Cancel buttons leave.
        Tab1.BringToFront();
        ClientSize = new Size(460, 440);

        Load += FrmYalwaCnSetting_Load;
        btnOK.Click += btnOK_Click;
        BtnReset.Click += BtnReset_Click;
        PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
        IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
        FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
    }
}
