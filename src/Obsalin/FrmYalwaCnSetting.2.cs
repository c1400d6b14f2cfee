namespace Obsalin;
public partial class FrmYalwaCnSetting : Sunny.UI.UIEditForm
{
}
