/*
 * Creates a purchase invoice: it validates the invoice and the current user, fills in department,
 * owner and warehouse from stored data, then writes the document through the repository inside a
 * connection transaction. Problems from invoice validation, the user lookup and the line checks
 * are gathered in one Exceptions object and thrown together before anything is written. The SBO
 * transaction starts only after that check. The process id comes from GetNextDocNum and is set
 * before FillDocumentMarketing and Add use the invoice. Any error that is not a gathered one is
 * logged, rolled back and rethrown. The method returns the assigned process id.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Exeptions;
using static ContractOne.Domain.LogSystem;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.PurchaseInvoices;
using SAPbobsCOM;
using System;
using System.Linq;
using ContractOne.Domain.Users;

namespace ContractOne.Business.PurchaseInvoices
{
    public class PurchaseInvoiceService : IPurchaseInvoiceService
    {
        private readonly ISettingRepository _settingRepository;
        private readonly IDimensionRepository _dimensionRepository;
        private readonly IUserRepository _userRepository;
        private readonly IEmployeeRepository _employeeRepository;
        private readonly IPurchaseInvoiceRepository _purchaseInvoiceRepository;
        private readonly IApprovalSboRepository _approvalsSboRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly SboCompany _sboCompany;

        public PurchaseInvoiceService(ISettingRepository settingRepository,
            IDimensionRepository dimensionRepository, IUserRepository userRepository,
            IEmployeeRepository employeeRepository, IPurchaseInvoiceRepository purchaseInvoiceRepository,
            IApprovalSboRepository approvalsSboRepository, IConnectionControl connectionControl,
            SboCompany sboCompany) 
        {
            _settingRepository = settingRepository;
            _dimensionRepository = dimensionRepository;
            _userRepository = userRepository;
            _employeeRepository = employeeRepository;
            _purchaseInvoiceRepository = purchaseInvoiceRepository;
            _approvalsSboRepository = approvalsSboRepository;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
        }

        public int Add(PurchaseInvoice purchaseInvoice, string currentUserCode)
        {

            Exceptions exceptions = new Exceptions();

            using (var transaction = _connectionControl.StartTrans())
            {
                transaction.DataConnection();

                try
                {
                    var setting = _settingRepository.GetSetting();
                    var dimensions = _dimensionRepository.All();

                    // Invoice-level errors are merged rather than thrown, so the user and line
                    // checks still run and every problem is reported together.
                    exceptions.JoinExceptions(purchaseInvoice.Validate(setting, dimensions));

                    //qualificar usuario atual e validar informações necessárias
                    var userFind = _userRepository.GetByCode(currentUserCode);

                    var employeeFind = _employeeRepository.GetByUserId(userFind.USERID);

                    Employee employeeOwner = null;

                    if (employeeFind == null)
                    {
                        exceptions.Add(new ContractOneException(global::ContractOne.Domain.MessageSystem.UserNotEmployed));
                    }

                    if (employeeFind != null)
                    {
                        // The found employee's empID is used to load the employee record that
                        // becomes the invoice owner.
                        employeeOwner = _employeeRepository.GetByEmpId(employeeFind.empID);
                    }

                    // This fires only when an employee was found but its owner record is
                    // missing.
                    if (employeeFind != null && employeeOwner == null)
                    {
                        exceptions.Add(new ContractOneException(global::ContractOne.Domain.MessageSystem.UserNotEmployed));
                    }

                    // Each line without Usage adds its own entry, so three lines lacking it give
                    // three errors.
                    purchaseInvoice.Lines.ForEach(c =>
                    {
                        if(c.Usage.HasValue == false)
                        {
                            exceptions.Add(new ContractOneException(ContractOne.Domain.MessageSystem.UsageIsNotNull));
                        }
                    });

                    // The gathered errors are thrown before any field is written or the SBO
                    // transaction begins.
                    if (exceptions.HasExceptions()) throw exceptions;

                    // The user's department value is cast to short for the invoice.
                    purchaseInvoice.Department = (short)userFind.Department.Value;

                    purchaseInvoice.OwnerCode = employeeOwner.empID;

                    // A configured default warehouse overrides WhsCode on every line; a null or
                    // empty setting keeps each line's own value.
                    if (string.IsNullOrEmpty(setting.WhsCodeDefault) == false)
                    {
                        purchaseInvoice.Lines.ForEach(c =>
                        {
                            c.WhsCode = setting.WhsCodeDefault;
                        });
                    }

                    _connectionControl.StartTransactionSbo(_sboCompany);

                    // This number is both the invoice's process id and the value the method
                    // returns.
                    purchaseInvoice.U_ProcessId = _purchaseInvoiceRepository.GetNextDocNum();

                    _purchaseInvoiceRepository.FillDocumentMarketing(purchaseInvoice);

                    // The repository's Add takes no argument; it writes the document filled in by
                    // the previous call.
                    var documentReturn = _purchaseInvoiceRepository.Add();

                    transaction.Complete();
                }
                catch (Exceptions _exceptions)
                {
                    // The rollback comes before the rethrow check, so the data transaction is
                    // undone whichever branch follows.
                    transaction.RollBack();

                    if (exceptions.HasExceptions() == true)
                    {
                        throw _exceptions;
                    }
                }
                catch (Exception _exception)
                {
                    transaction.RollBack();

                    // Only errors outside the gathered validation set reach the log.
                    InstanceLog.LogError(_exception.ToString());

                    throw _exception;
                }
            }

            return purchaseInvoice.U_ProcessId.Value;
        }
    }
}
