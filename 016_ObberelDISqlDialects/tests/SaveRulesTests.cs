/*
 * Runs save rules against the database that the shared Connection.Instance points at. A refused
 * add inside a rolled-back transaction must leave the row new, and a removal refused after the
 * delete must keep the row. A save from a stale copy must keep fields another copy wrote, and an
 * Inactive state must turn a save into a delete. RefusingRow throws from its after-add and
 * after-remove handlers while Refuse is set. Start must run first, since it sets the connection
 * and creates the table; Read and Stored fetch and insert rows, and each test removes what it
 * adds.
 */
using System;
using System.Data;
using NUnit.Framework;
using Obberel.DI;

namespace Obberel.DI.Tests
{
    /// <summary>
    /// A row whose after-events can refuse, as a contract refuses its lines or an approval model its removal.
    /// </summary>
    public class RefusingRow : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField("Id", "Id", DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Name = new TableAdapterField("Name", "Nome", 100);
        private TableAdapterField m_Amount = new TableAdapterField("Amount", "Valor", DbType.Decimal, 19, 6);

        /// <summary>
        /// Checked by both handlers when they fire, so a test can flip it between calls.
        /// </summary>
        public bool Refuse;

        public RefusingRow() : base("IV_TEST_RefusingRow", false)
        {
            // Thrown after the add; the test expects Id and state to be as before once the
            // surrounding transaction is left uncompleted.
            OnAfterAdd += (s, e) => { if (Refuse) throw new Exception("Informe o tipo de faturamento"); };
            // Thrown after the delete has run; the removal test expects the row to still be stored
            // afterwards.
            OnAfterRemove += (s, e) => { if (Refuse) throw new Exception("Já existe processo com esta vigência"); };
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Name { get => m_Name.GetString(); set => m_Name.Value = value; }
        public decimal Amount { get => m_Amount.GetDecimal(); set => m_Amount.Value = value; }
    }

    /// <summary>
    /// Saves on the database stand-in; each test adds and removes its own rows.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SaveRulesTests
    {
        /// <summary>
        /// Used both as CompanyDb of the connection and as DBName of every row, so the two must
        /// match.
        /// </summary>
        private const string Company = "SBO_TEST_DEMO";

        [OneTimeSetUp]
        public void Start()
        {
            Connection.Instance.ConnectionParameter = new ConnectionParameter { Server = "127.0.0.1", DBUser = "SYSTEM", DBPassword = "Manager1", CompanyDb = Company, UserName = "manager", DbServerType = DbServerType.HANA };
            // Create builds RefusingRow's table before any test saves to it.
            new RefusingRow { DBName = Company }.Create();
        }

        private static RefusingRow Read(int id)
        {
            var row = new RefusingRow { DBName = Company };
            // Null when GetByKey finds nothing, which is how the tests check whether a row is
            // stored.
            return row.GetByKey(id) ? row : null;
        }

        private static RefusingRow Stored(string name)
        {
            var row = new RefusingRow { DBName = Company, Name = name, Amount = 600m };
            // After Add the tests read the row back by its Id.
            row.Add();
            return row;
        }

        [Test]
        public void A_refused_add_rolled_back_leaves_the_row_new_and_the_next_save_adds_it_once()
        {
            var row = new RefusingRow { DBName = Company, Name = "refused first", Refuse = true };
            // The transaction is disposed without Complete, so the refused add is rolled back.
            using (TransManager.GetTrans())
                Assert.Throws<Exception>(() => row.Save());
            // Id still 0 and state still New, so the retry below adds the row rather than updating
            // it.
            Assert.That((row.Id, row.StateRecord), Is.EqualTo((0, eState.New)));

            row.Refuse = false;
            using (var trans = TransManager.GetTrans())
            {
                row.Save();
                // Complete before disposal keeps the add.
                trans.Complete();
            }

            Assert.That(Read(row.Id)?.Name, Is.EqualTo("refused first"));
            row.Remove();
        }

        [Test]
        public void A_removal_refused_after_the_delete_leaves_the_row()
        {
            var row = Stored("model");
            row.Refuse = true;

            // No transaction here, yet the row must survive the handler's throw.
            Assert.Throws<Exception>(() => row.Remove());

            Assert.That(Read(row.Id), Is.Not.Null);
            row.Refuse = false;
            row.Remove();
        }

        [Test]
        public void A_stale_copy_saved_after_another_keeps_what_the_other_wrote()
        {
            var row = Stored("line");
            // Two copies read at the same point; fresh saves first, then stale saves over it.
            var stale = Read(row.Id);
            var fresh = Read(row.Id);
            fresh.Amount = 660m;
            fresh.Save();

            stale.Name = "line readjusted";
            // Stale only changed Name, so its update must write that field alone and leave Amount
            // at 660.
            stale.Save();

            var read = Read(row.Id);
            Assert.That((read.Name, read.Amount), Is.EqualTo(("line readjusted", 660m)));
            row.Remove();
        }

        [Test]
        public void An_inactive_row_is_deleted_on_save()
        {
            var row = Read(Stored("branch").Id);

            // Inactive makes Save delete the row, which is why no Remove cleanup follows.
            row.StateRecord = eState.Inactive;
            row.Save();

            Assert.That(Read(row.Id), Is.Null);
        }
    }
}
