using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obberel.UI.Helpers.Extentions;

namespace Obberel.UI
{
    /// <summary>
    /// A label tied to the field it names (LinkedTo): a click on it moves to that field. With a
    /// LinkedObject it is a link that opens that record for the field's value in the client.
    /// </summary>
    public class StaticText : LabelControl
    {
        private BoLinkedObject? _linkedObject;

        public Control LinkedTo { get; set; }

        public BoLinkedObject LinkedObject
        {
            get => _linkedObject ?? 0;
            set { _linkedObject = value; Cursor = Cursors.Hand; }
        }

        /// <summary>The same link, named by the data layer's kind of record.</summary>
        public Obberel.DI.Services.BoLinkedObject LinkType
        {
            get => (Obberel.DI.Services.BoLinkedObject)LinkedObject;
            set => LinkedObject = (BoLinkedObject)value;
        }

        /// <summary>Space between the label and its field.</summary>
        public int Spacing { get; set; }

        public string EditorCaption { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (LinkedTo == null) return;
            if (_linkedObject.HasValue)
            {
                var value = LinkedTo.GetValue();
                Application.GetInstance().PeformLinkedButton(this, new LinkedButtonEventArgs { LinkedObjectType = _linkedObject.Value, Values = { value } });
            }
            else
                LinkedTo.Focus();
        }
    }
}
