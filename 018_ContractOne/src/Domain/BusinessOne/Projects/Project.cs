/*
 * Holds a project's code, name, validity dates and status strings. IsActive is derived from Active
 * on every read: only the exact value "Y" gives true. Because of this, a value assigned through
 * the setter is replaced at the next read. Validate requires a code and a name, each reported with
 * its own field label.
 */
using System;

namespace ContractOne.Domain.BusinessOne.Projects
{
    public class Project
    {
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public string Description { get; set; }
        public string Locked { get; set; }
        public DateTime? UpdateDate { get; set; }
        public string DataSource { get; set; }
        public short? UserSign { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string Active { get; set; }
        bool _IsActive;
        public bool IsActive { get { VerifyIfIsActive(); return _IsActive; } set { _IsActive = value; } }

        private void VerifyIfIsActive()
        {
            if (Active == "Y")
            {
                _IsActive = true;
                return;
            }
            _IsActive = false;  
        }

        public void Validate()
        {
            // Each check passes the field's label message so the not-informed message names the
            // missing field.
            Validation.AssertIsNotNullOrEmpty(this.PrjCode, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.Project));  
            Validation.AssertIsNotNullOrEmpty(this.PrjName, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.Name));
        }
    }
}
