/*
 * Supplies Snap with display names for a table's fields and maps the library's format enum to the
 * editor's DocumentFormat. InitializeTableNameAndField takes the TableSnap's display name and
 * field list and adds the table object to the service itself, which is a list. The display-name
 * callbacks then read only that field list. A field name is shown only when a visible entry exists
 * for its name and nesting level and no entry for the same pair is hidden.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraRichEdit;
using DraftDocuments.Documents.Enums;

namespace DraftDocuments.Documents.Services
{
    interface ITableSnapService : IDisplayNameProvider
    {
        void InitializeTableNameAndField(TableSnap tableSnap);
        DocumentFormat GetDocumentFormat(DocumentFormatType formatType);
    }

    class TableSnapService : List<object>, ITableSnapService, IDisplayNameProvider
    {
        private List<TableField> _tableFields;
        private string _tableName;


        public void InitializeTableNameAndField(TableSnap tableSnap)
        {
            _tableName = tableSnap.DataSourceDisplayName;
            // Keeps a reference to the TableSnap's list, not a copy, so fields added to the
            // TableSnap later still affect naming.
            _tableFields = tableSnap.Fields;
            if (decimal.Zero.Equals(tableSnap.Fields.Count))
                tableSnap.VisibleAll(tableSnap.Table, LineLevelType.Header);
            
            // Each call appends another item to this list, while the name and the field list are
            // replaced.
            Add(tableSnap.Table);
        }

        // Returns the data source display name.
        string IDisplayNameProvider.GetDataSourceDisplayName()
        {
            return _tableName;
        }

        // Provides an array of field accessors, returns its display name.
        string IDisplayNameProvider.GetFieldDisplayName(string[] fieldAccessors)
        {
            // The depth comes from the accessor count: ["Orders", "Customer"] gives level 1
            // (LineLevelOne) and the name "Customer", and a single accessor gives Header. An empty
            // array makes the index -1 and throws.
            var lineLevel = fieldAccessors.Length - 1;
            var nameField = fieldAccessors[lineLevel];

            return ChangeNames(nameField, (LineLevelType) lineLevel);
        }

        private string ChangeNames(string name, LineLevelType lineLevel)
        {
            // Only the first entry with this name and level supplies the visibility and
            // description; later duplicates count only in the hidden check.
            var fieldConfig = _tableFields.FirstOrDefault(c => IsSameNameAndLevel(c, name, lineLevel));
            // A hidden entry for the same name and level outranks any visible one:
            // SetDescriptionFields with ("Total", "Amount") followed by VisibleOnly(["Total"],
            // Header, false) gives null here, not "Amount".
            if (fieldConfig is {Visible: true} && !string.IsNullOrEmpty(fieldConfig.FieldDescription) &&
                !CheckIfNotVisible(name, lineLevel))
            {
                return fieldConfig.FieldDescription;
            }

            if (fieldConfig is {Visible: true} && string.IsNullOrEmpty(fieldConfig.FieldDescription) &&
                !CheckIfNotVisible(name, lineLevel))
            {
                return name;
            }

            // Reached when no entry matches, the first match is not visible, or the pair is
            // hidden.
            return null;
        }

        private bool CheckIfNotVisible(string name, LineLevelType lineLevel)
        {
            return _tableFields.Any(c => c.FieldName == name && !c.Visible && c.LineLevelTypeEnum == lineLevel);
        }

        private bool IsSameNameAndLevel(TableField field, string name, LineLevelType lineLevel)
        {
            return field.FieldName.Equals(name) && field.LineLevelTypeEnum.Equals(lineLevel);
        }

        /// <summary>
        /// Values without a case fall to the default, which yields the same format as Pdf.
        /// </summary>
        public DocumentFormat GetDocumentFormat(DocumentFormatType formatType)
        {
            switch (formatType)
             {
                case DocumentFormatType.PlainText:
                     return DocumentFormat.PlainText;
                case DocumentFormatType.Rtf:
                     return DocumentFormat.Rtf;
                case DocumentFormatType.Html:
                     return DocumentFormat.Html;
                 case DocumentFormatType.OpenXml:
                     return DocumentFormat.OpenXml;
                 case DocumentFormatType.Mht:
                     return DocumentFormat.Mht;
                 case DocumentFormatType.WordML:
                     return DocumentFormat.WordML;
                 case DocumentFormatType.OpenDocument:
                     return DocumentFormat.OpenDocument;
                 case DocumentFormatType.Xaml:
                     // Xaml and Pdf are built from the enum's own numeric value instead of a named
                     // DocumentFormat member.
                     return new DocumentFormat((int) DocumentFormatType.Xaml);
                 case DocumentFormatType.ePub:
                     return DocumentFormat.ePub;
                 case DocumentFormatType.Doc:
                     return DocumentFormat.Doc;
                 case DocumentFormatType.Pdf:
                     return new DocumentFormat((int) DocumentFormatType.Pdf);
                 case DocumentFormatType.Docm:
                     return DocumentFormat.Docm;
                 case DocumentFormatType.Dotx:
                     return DocumentFormat.Dotx;
                 case DocumentFormatType.Dotm:
                     return DocumentFormat.Dotm;
                 case DocumentFormatType.Dot:
                     return DocumentFormat.Dot;
                 case DocumentFormatType.FlatOpc:
                     return DocumentFormat.FlatOpc;
                 case DocumentFormatType.FlatOpcTemplate:
                     return DocumentFormat.FlatOpcTemplate;
                 case DocumentFormatType.FlatOpcMacroEnabled:
                     return DocumentFormat.FlatOpcMacroEnabled;
                 case DocumentFormatType.FlatOpcMacroEnabledTemplate:
                     return DocumentFormat.FlatOpcMacroEnabledTemplate;
                 default:
                     return new DocumentFormat((int) DocumentFormatType.Pdf); 
            }
        }
    }
}
