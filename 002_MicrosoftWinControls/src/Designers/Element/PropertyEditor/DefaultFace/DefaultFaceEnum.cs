/*
 * Enumerations whose members are Chinese labels: manual or automatic sizing, yes or no, a
 * presentation kind, and sixteen typefaces numbered 0 to 15.
 */
namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace {
    /// <summary>
    /// Automatic is 0, so a default value means automatic sizing even though it is declared second.
    /// </summary>
    public enum EnumBoolSize {
        手工调整 = 1,
        自动调整 = 0,
    }

    public enum EnumBoolEx {
        是 = 1, 
        否 = 0,
    }

    public enum DesignerElementPresentType {
        默认 = 0,
        条码 = 1,
        二维码 = 2,
    }

    public enum Typeface {
        宋体 = 0,
        黑体 = 1,
        楷体 = 2,
        华文楷体 = 3,
        华文行楷 = 4,
        仿宋 = 5,
        华文仿宋 = 6,
        华文宋体 = 7,
        华文中宋 = 8,
        华文新魏 = 9,
        隶书 = 10,
        微软雅黑 = 11,
        新宋体 = 12,
        方正姚体 = 13,
        方正舒体 = 14,
        幼圆 = 15,
    }
}
