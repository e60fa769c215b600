using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obberel.UI.Helpers.Extentions;

namespace Obberel.UI
{
    /// <summary>
    /// The small arrow beside a field that opens, in the client, the record whose key the field
    /// (LinkedTo) holds.
    /// </summary>
    public class LinkedButton : SimpleButton
    {
        public LinkedButton()
        {
            Size = new System.Drawing.Size(20, 20);
        }

        public Control LinkedTo { get; set; }
        public BoLinkedObject LinkedObjectType { get; set; }
        public string EditorCaption { get; set; }

        public BoLinkedObject LinkedObject
        {
            get => LinkedObjectType;
            set => LinkedObjectType = value;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (LinkedTo == null) return;
            var value = LinkedTo.GetValue();
            Application.GetInstance().PeformLinkedButton(this, new LinkedButtonEventArgs { LinkedObjectType = LinkedObjectType, Values = { value } });
        }
    }
}
