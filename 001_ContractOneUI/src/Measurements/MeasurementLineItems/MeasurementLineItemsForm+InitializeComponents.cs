/*
 * Pushes display text to the form itself and to its buttons and labels through the SetText
 * extension; the constructor calls it once.
 */
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Measurements.MeasurementLineItems
{
   partial class MeasurementLineItemsForm
   {
      public void SetAllText()
      {
         this.SetText();
         btnRemoveNewItem.SetText();
         btnNewItem.SetText();
         cmdCancel.SetText();
         staticText1.SetText();
         staticText2.SetText();
         cmdOk.SetText();
      }
   }
}
