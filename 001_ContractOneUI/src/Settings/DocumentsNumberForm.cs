using ContractOne.DI.Settings.DocumentsNumber;
using ContractOne.UI.Settings.DocumentsNumber;
using ContractOne.DI.Contracts;
using ContractOne.DI.Migration.SBO;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings
{
    public class DocumentsNumberForm : SettingListForm
    {
        private readonly IDocumentNumberService _service;

        public DocumentsNumberForm()
        {
            _service = new DocumentNumberService(new UserTableRepository(ContractSboService.GetSboCompany()));
            InitializeList("DocumentsNumberForm", "Numeração de Documentos");
        }

        protected override void FillGrid()
        {
            grdList.DataSource = _service.GetDocsNumber();
            viewList.PopulateColumns();
        }

        protected override void AddRecord()
        {
            using (var form = new DocumentNumberForm(BoFormMode.Add, new DocumentNumber())) form.ShowDialog(this);
        }

        protected override void EditRecord()
        {
            var docNumber = viewList.GetSelected<DocumentNumber>();
            if (docNumber == null) return;
            using (var form = new DocumentNumberForm(BoFormMode.fm_EDIT_MODE, docNumber)) form.ShowDialog(this);
        }

        protected override void RemoveRecord()
        {
            var docNumber = viewList.GetSelected<DocumentNumber>();
            if (docNumber == null || !ConfirmRemove()) return;
            _service.RemoveDocNumber(docNumber);
        }
    }
}
