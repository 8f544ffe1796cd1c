using DevExpress.XtraEditors.Controls;

namespace LorleDex
{
    public class MyLocalizer : DevExpress.XtraEditors.Controls.Localizer
    {
        /// <summary>
        /// Only the four message-box button captions are replaced with fixed Chinese text.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxCancelButtonText:
                    return "取消";
                case StringId.XtraMessageBoxOkButtonText:
                    return "确定";
                case StringId.XtraMessageBoxYesButtonText:
                    return "是";
                case StringId.XtraMessageBoxNoButtonText:
                    return "否";
                // Every other id returns the base localizer's text, so untranslated strings keep
                // their defaults.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
