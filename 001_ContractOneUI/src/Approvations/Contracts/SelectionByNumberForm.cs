/*
 * Asks for a quotation number and stores it in QuotationNumber when OK is clicked; if reading the
 * number throws, an error is shown and the form stays open.
 */
using System;
using Obberel.Framework;

namespace ContractOne.UI.Approvations.Contracts;

public partial class SelectionByNumberForm : Obberel.UI.Form
{
    public int QuotationNumber { get; set; }

    public SelectionByNumberForm()
    {
        InitializeComponent();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            QuotationNumber = txtQuotationNumber.Text.To<int>();
            // Reached only after the assignment succeeds.
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }
}
