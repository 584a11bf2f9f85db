/*
 * Three enums that classify UI forms: transparency (four values), how a form is shown (three
 * values) and where it sits (three values).
 */
namespace SampleUIFramework
{
    /// <summary>
    /// UI窗体透明度类型
    /// </summary>
    public enum UIFormLucencyType
    {
        Lucency,
        Translucence,
        Impenetrable,
        Penetrable
    }

    /// <summary>
    /// UI窗体显示方式
    /// </summary>
    public enum UIFormShowMode
    {
        Normal,
        ReverseChange,
        HideOther
    }

    /// <summary>
    /// UI窗体位置类型
    /// </summary>
    public enum UIFormType
    {
        Normal,
        Fixed,
        PopUp
    }
}
