/*
 * Represents one item of a contract amendment line as a table adapter: each field object holds one
 * column value, FieldsName and FieldsDescription supply each column's name and label, and the
 * typed properties read and write those fields. Validate checks the unit and the price before any
 * save. SaveLineItemsInAdditiveLine takes a caller's edited items and merges them into an
 * amendment line's held items according to each item's record state. ReorderAfterRemoveItem closes
 * the sequence gap a removed item leaves, and FillByContractLineItem copies a contract line item's
 * data into a new amendment item.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.ContractLineItems;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Additivies.ContractAdditiveItems
{
  public class ContractAdditiveLineItem : Obberel.DI.TableAdapter
  {
    /* Fields */
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    /// <summary>
    /// Each field is built from the matching FieldsName and FieldsDescription entries, so a column
    /// rename belongs in FieldsName rather than in these lines.
    /// </summary>
    private readonly TableAdapterField m_AdditiveLineId = new(FieldsName.AdditiveLineId, FieldsDescription.AdditiveLineId, DbType.Int32);
    private readonly TableAdapterField m_Sequence = new(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
    private readonly TableAdapterField m_Description = new(FieldsName.Description, FieldsDescription.Description, 200);
    private readonly TableAdapterField m_MeasureUnitId = new(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
    private readonly TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
    private readonly TableAdapterField m_DaysForDelivery = new(FieldsName.DaysForDelivery, FieldsDescription.DaysForDelivery, DbType.Int32);
    private readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
    private readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
    private readonly TableAdapterField m_UseInMeasurement = new(FieldsName.UseInMeasurement, FieldsDescription.UseInMeasurement, DbType.Boolean);
    private readonly TableAdapterField m_PrjCode = new(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
    private readonly TableAdapterField m_OcrCode = new(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
    private readonly TableAdapterField m_OcrCodeName = new(FieldsName.OcrCodeName, FieldsDescription.OcrCodeName, 50);
    private readonly TableAdapterField m_OcrCode2 = new(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
    private readonly TableAdapterField m_OcrCode2Name = new(FieldsName.OcrCode2Name, FieldsDescription.OcrCode2Name, 50);
    private readonly TableAdapterField m_OcrCode3 = new(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
    private readonly TableAdapterField m_OcrCode3Name = new(FieldsName.OcrCode3Name, FieldsDescription.OcrCode3Name, 50);
    private readonly TableAdapterField m_OcrCode4 = new(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
    private readonly TableAdapterField m_OcrCode4Name = new(FieldsName.OcrCode4Name, FieldsDescription.OcrCode4Name, 50);
    private readonly TableAdapterField m_OcrCode5 = new(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
    private readonly TableAdapterField m_OcrCode5Name = new(FieldsName.OcrCode5Name, FieldsDescription.OcrCode5Name, 50);

    /* Defiinition */
    public struct Definition
    {
      public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveItem");
    }

    /* Fields Properties*/
    public struct FieldsName
    {
      /// <summary>
      /// These strings are the column names; AdditiveLineId maps to the column named
      /// ContractLineId, and that is the column the queries filter on.
      /// </summary>
      public static readonly string Id = "Id";

      //Chaves estrangeiras
      public static readonly string AdditiveLineId = "ContractLineId";

      public static readonly string Sequence = "Sequence";
      public static readonly string Description = "Description";
      public static readonly string MeasureUnitId = "MeasureUnitId";
      public static readonly string PriceUnit = "PriceUnit";
      public static readonly string DaysForDelivery = "DaysForDelivery";
      public static readonly string ItemCode = "ItemCode";
      public static readonly string ItemName = "ItemName";
      public static readonly string UseInMeasurement = "UseInMeasurement";
      public static readonly string PrjCode = "PrjCode";
      public static readonly string OcrCode = "OcrCode";
      public static readonly string OcrCodeName = "OcrCodeName";
      public static readonly string OcrCode2 = "OcrCode2";
      public static readonly string OcrCode2Name = "OcrCode2Name";
      public static readonly string OcrCode3 = "OcrCode3";
      public static readonly string OcrCode3Name = "OcrCode3Name";
      public static readonly string OcrCode4 = "OcrCode4";
      public static readonly string OcrCode4Name = "OcrCode4Name";
      public static readonly string OcrCode5 = "OcrCode5";
      public static readonly string OcrCode5Name = "OcrCode5Name";

    }

    /// <summary>
    /// These labels go to each field beside its column name; Description and ItemName share the
    /// same label.
    /// </summary>
    public struct FieldsDescription
    {
      public static readonly string Id = "Id";
      //  Chaves estrangeiras
      public static readonly string AdditiveLineId = "Cód. Linha";
      public static readonly string Sequence = "Nº";
      public static readonly string Description = "Descrição";
      public static readonly string MeasureUnitId = "Unidade";
      public static readonly string PriceUnit = "Preço Unitário";
      public static readonly string DaysForDelivery = "Dias Prev. Entrega";
      public static readonly string ItemCode = "Nº do Item";
      public static readonly string ItemName = "Descrição";
      public static readonly string UseInMeasurement = "Usar na Medição";
      public static readonly string PrjCode = "Projeto";
      public static readonly string OcrCode = "Centro de Lucro 1";
      public static readonly string OcrCodeName = "Nome Centro de Lucro 1";
      public static readonly string OcrCode2 = "Centro de Lucro 2";
      public static readonly string OcrCode2Name = "Nome Centro de Lucro 2";
      public static readonly string OcrCode3 = "Centro de Lucro 3";
      public static readonly string OcrCode3Name = "Nome Centro de Lucro 3";
      public static readonly string OcrCode4 = "Centro de Lucro 4";
      public static readonly string OcrCode4Name = "Nome Centro de Lucro 4";
      public static readonly string OcrCode5 = "Centro de Lucro 5";
      public static readonly string OcrCode5Name = "Nome Centro de Lucro 5";
    }

    /// <summary>
    /// Binds the adapter to the table named in Definition.
    /// </summary>
    public ContractAdditiveLineItem() : base(Definition.TableName, false) { }
    /// <summary>
    /// Chaining to this() binds the table first, so CopyBy runs on a fully built adapter.
    /// </summary>
    public ContractAdditiveLineItem(ContractAdditiveLineItem pContractAdditiveItem) : this() => CopyBy(pContractAdditiveItem);

    /// <summary>
    /// Each property below is a typed view over its field object; the value lives in the field, so
    /// a copy made through CopyBy or a query fill is what these properties see.
    /// </summary>
    public int Id
    {
      get { return m_Id.GetInt32(); }
      set { m_Id.Value = value; }
    }

    public int AdditiveLineId
    {
      get { return m_AdditiveLineId.GetInt32(); }
      set { m_AdditiveLineId.Value = value; }
    }
    public int Sequence
    {
      get { return m_Sequence.GetInt32(); }
      set { m_Sequence.Value = value; }
    }

    public string Description
    {
      get { return m_Description.GetString(); }
      set { m_Description.Value = value; }
    }
    public string MeasureUnitId
    {
      get { return m_MeasureUnitId.GetString(); }
      set { m_MeasureUnitId.Value = value; }
    }

    public decimal PriceUnit
    {
      get { return m_PriceUnit.GetDecimal(); }
      set { m_PriceUnit.Value = value; }
    }

    public int DaysForDelivery
    {
      get { return m_DaysForDelivery.GetInt32(); }
      set { m_DaysForDelivery.Value = value; }
    }

    public string ItemCode
    {
      get { return m_ItemCode.GetString(); }
      set { m_ItemCode.Value = value; }
    }
    public string ItemName
    {
      get { return m_ItemName.GetString(); }
      set { m_ItemName.Value = value; }
    }

    public bool UseInMeasurement
    {
      get { return m_UseInMeasurement.GetBoolean(); }
      set { m_UseInMeasurement.Value = value; }
    }

    public string PrjCode
    {
      get { return m_PrjCode.GetString(); }
      set { m_PrjCode.Value = value; }
    }

    public string OcrCode
    {
      get { return m_OcrCode.GetString(); }
      set { m_OcrCode.Value = value; }
    }
    public string OcrCode2
    {
      get { return m_OcrCode2.GetString(); }
      set { m_OcrCode2.Value = value; }
    }
    public string OcrCode3
    {
      get { return m_OcrCode3.GetString(); }
      set { m_OcrCode3.Value = value; }
    }
    public string OcrCode4
    {
      get { return m_OcrCode4.GetString(); }
      set { m_OcrCode4.Value = value; }
    }
    public string OcrCode5
    {
      get { return m_OcrCode5.GetString(); }
      set { m_OcrCode5.Value = value; }
    }
    public string OcrCodeName
    {
      get { return m_OcrCodeName.GetString(); }
      set { m_OcrCodeName.Value = value; }
    }
    public string OcrCode2Name
    {
      get { return m_OcrCode2Name.GetString(); }
      set { m_OcrCode2Name.Value = value; }
    }
    public string OcrCode3Name
    {
      get { return m_OcrCode3Name.GetString(); }
      set { m_OcrCode3Name.Value = value; }
    }
    public string OcrCode4Name
    {
      get { return m_OcrCode4Name.GetString(); }
      set { m_OcrCode4Name.Value = value; }
    }
    public string OcrCode5Name
    {
      get { return m_OcrCode5Name.GetString(); }
      set { m_OcrCode5Name.Value = value; }
    }

    /// <summary>
    /// Throws on the first failed rule, so a caller sees only one message even when several rules
    /// fail.
    /// </summary>
    public void Validate()
    {
      if (string.IsNullOrEmpty(MeasureUnitId))
        throw new Exception("Unidade de medida não informada");

      // Zero is tested before the sign so that it gets the "not informed" message; a price of -5
      // passes this check and fails the next one.
      if (0.0m.Equals(PriceUnit))
        throw new Exception("Preço unitário não informado");

      if (0.0m > PriceUnit)
        throw new Exception("Preço unitário inválido");
    }

    /// <summary>
    /// The price may be edited while the amendment awaits approval only if this line is still new
    /// (New); during a correction it may be edited in any state.
    /// </summary>
    public bool EditPriceUnit(ContractAdditive additive)
    {
      return (additive.IsPendingApprovation() && eState.New.Equals(StateRecord)) || additive.IsPendingCorrection();
    }

    /// <summary>
    /// Copies every data column except Id and AdditiveLineId, so the held item keeps its identity
    /// and parent line.
    /// </summary>
    private void UpdateLineItemBy(ContractAdditiveLineItem lineItem)
    {
      // A null source leaves the item untouched and keeps its state.
      if (lineItem == null)
        return;

      Sequence = lineItem.Sequence;
      Description = lineItem.Description;
      MeasureUnitId = lineItem.MeasureUnitId;
      PriceUnit = lineItem.PriceUnit;
      DaysForDelivery = lineItem.DaysForDelivery;
      ItemCode = lineItem.ItemCode;
      ItemName = lineItem.ItemName;
      PrjCode = lineItem.PrjCode;
      OcrCode = lineItem.OcrCode;
      OcrCode2 = lineItem.OcrCode2;
      OcrCode3 = lineItem.OcrCode3;
      OcrCode4 = lineItem.OcrCode4;
      OcrCode5 = lineItem.OcrCode5;
      OcrCodeName = lineItem.OcrCodeName;
      OcrCode2Name = lineItem.OcrCode2Name;
      OcrCode3Name = lineItem.OcrCode3Name;
      OcrCode4Name = lineItem.OcrCode4Name;
      OcrCode5Name = lineItem.OcrCode5Name;
      UseInMeasurement = lineItem.UseInMeasurement;
      // The item is marked modified even when every copied value equals the old one.
      StateRecord = eState.Modify;
    }

    /// <summary>
    /// Reads and changes only additiveLine and the items passed in, never this instance.
    /// </summary>
    public void SaveLineItemsInAdditiveLine(ContractAdditiveLine additiveLine, List<ContractAdditiveLineItem> lineItems)
    {
      // Every incoming item is validated first, including those marked for deletion, so a single
      // bad item throws before the held list or any state changes.
      lineItems.ForEach(c => c.Validate());

      // New lines from the caller replace the New lines already held, Modify lines are
      // merged by Id into the held copies, and Delete lines only mark the held copies; the
      // caller's Modify and Delete objects themselves are never added.
      var newLineItems = lineItems.Where(c => eState.New.Equals(c.StateRecord)).ToList();
      var updateLineItems = lineItems.Where(c => eState.Modify.Equals(c.StateRecord)).ToList();
      var removeLineItems = lineItems.Where(c => eState.Delete.Equals(c.StateRecord)).ToList();
      var itemsInAdditiveLine = new List<ContractAdditiveLineItem>();

      // New items are only collected here and removed after the loop, because removing them
      // from LineItems while it is being enumerated would throw.
      foreach (var item in additiveLine.LineItems)
      {
        if (eState.New.Equals(item.StateRecord))
          itemsInAdditiveLine.Add(item);

        // If several incoming Modify items share this Id, each is applied in turn and the last one
        // wins.
        updateLineItems.Where(c => c.Id.Equals(item.Id)).ToList().ForEach(x => item.UpdateLineItemBy(x));
        // Duplicate Delete items for the same Id just set the same state again.
        removeLineItems.Where(c => c.Id.Equals(item.Id)).ToList().ForEach(x => item.StateRecord = eState.Delete);
      }

      // The amendment line is marked modified whenever any incoming line is New, Modify or
      // Delete, even if no held line matched it.
      if (0 != newLineItems.Count || 0 != updateLineItems.Count || 0 != removeLineItems.Count)
        additiveLine.SetModifyState();

      // Removal happens before AddRange, so the new items are never among the ones removed.
      itemsInAdditiveLine.ForEach(c => additiveLine.LineItems.Remove(c));
      additiveLine.LineItems.AddRange(newLineItems);
    }

    /// <summary>
    /// This item is the one removed; items with a higher Sequence that are not marked for deletion
    /// each move down by one. For example, removing Sequence 2 from 1, 3 and 4 gives 1, 2 and 3.
    /// </summary>
    public void ReorderAfterRemoveItem(IEnumerable<ContractAdditiveLineItem> lineItemsToReorder)
    {
      var lineItemsSorted =
        from item in lineItemsToReorder
        where item.Sequence > this.Sequence && !eState.Delete.Equals(item.StateRecord)
        orderby item.Sequence
        select item;

      // The orderby buffers the matching items when the loop starts, so lowering Sequence inside
      // the loop doesn't change which items are visited.
      foreach (var lineItem in lineItemsSorted)
      {
        // This item is never shifted itself, since its own Sequence isn't greater than itself.
        lineItem.Sequence = lineItem.Sequence - 1;
        lineItem.SetModifyState();
      }
    }

    /// <summary>
    /// Unlike UpdateLineItemBy, this copies no UseInMeasurement, Id or AdditiveLineId and leaves
    /// the record state unchanged.
    /// </summary>
    public void FillByContractLineItem(ContractLineItem lineItem)
    {
      Sequence = lineItem.Sequence;
      Description = lineItem.Description;
      MeasureUnitId = lineItem.MeasureUnitId;
      PriceUnit = lineItem.PriceUnit;
      DaysForDelivery = lineItem.DaysForDelivery;
      ItemCode = lineItem.ItemCode;
      ItemName = lineItem.ItemName;
      PrjCode = lineItem.PrjCode;
      OcrCode = lineItem.OcrCode;
      OcrCode2 = lineItem.OcrCode2;
      OcrCode3 = lineItem.OcrCode3;
      OcrCode4 = lineItem.OcrCode4;
      OcrCode5 = lineItem.OcrCode5;
      OcrCodeName = lineItem.OcrCodeName;
      OcrCode2Name = lineItem.OcrCode2Name;
      OcrCode3Name = lineItem.OcrCode3Name;
      OcrCode4Name = lineItem.OcrCode4Name;
      OcrCode5Name = lineItem.OcrCode5Name;
    }

    /// <summary>
    /// Setting the value it already has returns early, so the state isn't touched.
    /// </summary>
    public void SetFieldUseInMeasurement(bool useInMeasurement)
    {
      if (UseInMeasurement.Equals(useInMeasurement))
        return;

      UseInMeasurement = useInMeasurement;

      // A deleted item keeps its Delete state, so it is not turned back into a modified record.
      if (StateRecord != eState.Delete)
        SetModifyState();
    }
  }
}
