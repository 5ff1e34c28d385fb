// Stand-in for Microsoft.Office.Core (office.dll): only what the add-in uses.
namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }
}
