/*
 * Maps each message name to a fixed int code, so code elsewhere can refer to a message by member
 * name and convert it to or from that number with a cast. The type holds no state and runs no
 * logic; its whole contract is the name-to-number table. Because default(MessageSystem) is 0, a
 * field or array slot of this type that is never assigned reads as InternalError.
 */
namespace ContractOne.Domain
{
    /// <summary>
    /// Numbered codes for the messages users see. Each member has an explicit value, so the number
    /// does not depend on where the member sits in the list. The values run without gaps from 0 to
    /// 619.
    /// </summary>
    public enum MessageSystem
    {
        /// <summary>
        /// Zero is both the first code and the type's default value, so new MessageSystem(),
        /// default(MessageSystem) and a freshly allocated array element all equal InternalError; a
        /// test such as code == MessageSystem.InternalError cannot tell an explicit choice from a
        /// missing assignment.
        /// </summary>
        InternalError                              =0,
        /// <summary>
        /// Most codes from 1 to 19 start with Invalid and name a field or status, for example
        /// InvalidPrjCode at 6, InvalidDateNeed at 7, the header and line pair
        /// InvalidDimensionInHeader 8 and InvalidDimensionInLines 9, and the pair
        /// InvalidStatusInHeader 15 and InvalidStatusInLine 16; each pair is two values, not one
        /// code with a flag.
        /// </summary>
        InvalidContractId                          =1,
        PurchaseRequestInvalid                     =2,
        GettingData                                =3,
        ItemsNotEntered                            =4,
        /// <summary>
        /// CompanyDisconnected at 5 and CompanyDesconnected at 417 differ by one letter and are two
        /// separate codes; a switch or comparison on one does not match the other, so pick the
        /// member by its exact spelling.
        /// </summary>
        CompanyDisconnected                        =5,
        InvalidPrjCode                             =6,
        InvalidDateNeed                            =7,
        InvalidDimensionInHeader                   =8,
        InvalidDimensionInLines                    =9,
        InvalidItemCode                            =10,
        InvalidItemName                            =11,
        InvalidMeasureUnitId                       =12,
        InvalidQuantity                            =13,
        InvalidComments                            =14,
        InvalidStatusInHeader                      =15,
        InvalidStatusInLine                        =16,
        InvalidDateAdd                             =17,
        InvalidDate                                =18,
        PurchaseRequestNotFound                    =19,
        LastRegistry                               =20,
        FirstRegistry                              =21,
        /// <summary>
        /// Codes 22 to 35 are mostly named for approval models, effective dates, value ranges,
        /// sequences, approvers and queries; EndValueCantBeLessThanInitValue at 27 sits right after
        /// InitialValueNotInformed at 26, but neighbouring numbers carry no link that the enum
        /// enforces.
        /// </summary>
        ApprovalModelNotFound                      =22,
        SelectADocumentType                        =23,
        EffectiveDataAlreadExists                  =24,
        EffectiveDataCantBeSmalerThanLastEffectiveDate  =25,
        InitialValueNotInformed                    =26,
        EndValueCantBeLessThanInitValue            =27,
        SequenceNameNotInformed                    =28,
        ApproverNotSelected                        =29,
        UserNotUnique                              =30,
        NoRanges                                   =31,
        InvalidAnyValue                            =32,
        MinSequences                               =33,
        FlowDescription                            =34,
        NoQuery                                    =35,
        InvalidUserCode                            =36,
        UserOrPassworNotMatch                      =37,
        /// <summary>
        /// DocumentNotFound at 38, DOCUMENT_NOT_FOUND at 601, ApprovalDocumentNotFound at 610 and
        /// NOT_FOUND at 614 are distinct values. Enum.Parse matches names exactly by default, and
        /// even with ignoreCase set to true the input documentnotfound resolves only to 38, because
        /// the underscores make DOCUMENT_NOT_FOUND a different name.
        /// </summary>
        DocumentNotFound                           =38,
        /// <summary>
        /// DocumentNumberNotFoundException at 39, like the other members whose names end in
        /// Exception, is only an int code; nothing in this enum makes it throwable, so raising an
        /// error for it needs a separate exception type that carries this value.
        /// </summary>
        DocumentNumberNotFoundException            =39,
        FilterNotSet                               =40,
        PermissionDanied                           =41,
        InvalidLengthMeansureName                  =42,
        /// <summary>
        /// Codes 43 to 52 all start with Group and are named for checks on unit groups, their base
        /// and alternative units, quantities, code and name; GroupNotFound at 45 and
        /// GroupOfMeasurementNotFound at 57 are different codes despite the similar names.
        /// </summary>
        GroupInvalidUnitNameIsNotEmpty             =43,
        GroupMinimalQtyUnit                        =44,
        GroupNotFound                              =45,
        GroupDefinitionNotFound                    =46,
        GroupInvalidAlternativeUnity               =47,
        GroupInvalidBaseUnity                      =48,
        GroupInvalidQuantityBaseUnity              =49,
        GroupInvalidQuantityAlternative            =50,
        GroupCodeIsNotNull                         =51,
        GroupNameIsNotNull                         =52,
        ListIsNotNull                              =53,
        ListIsNotEmpty                             =54,
        ValueNotInformed                           =55,
        DocumentAlreadyExists                      =56,
        GroupOfMeasurementNotFound                 =57,
        LinesGroupIsNotNull                        =58,
        UserNotFound                               =59,
        ProjectIsAdd                               =60,
        BudgetWorkExcededValue                     =61,
        CostCenter                                 =62,
        /// <summary>
        /// CostCenter, Project and Name at 62 to 64, Quantity, PriceUnit, Description and Reason at
        /// 66 to 69, and ItemDescription at 71 are bare nouns without Invalid or NotFound, yet they
        /// share the same numbering as the error codes around them, so a value range cannot tell
        /// them apart from those codes.
        /// </summary>
        Project                                    =63,
        Name                                       =64,
        ItemsInListNotContainsUnderWorkPlan        =65,
        Quantity                                   =66,
        PriceUnit                                  =67,
        Description                                =68,
        Reason                                     =69,
        WorkPlanIsMandatory                        =70,
        ItemDescription                            =71,
        WorkPlanLineItemDescription                =72,
        WorkPlanLinkedToRequestPurchase            =73,
        DimensionProjectNotSet                     =74,
        NotRemoveProjectBecauseExistWorkPlan       =75,
        InvalidSetting                             =76,
        /// <summary>
        /// ProjectRequired at 77, WorkPlanRequired at 78, WorkPlanIsRequired at 79 and
        /// ProjectIsRequired at 80 are four different values; testing for one member of a pair does
        /// not catch the other, so a check meant to cover both must name both.
        /// </summary>
        ProjectRequired                            =77,
        WorkPlanRequired                           =78,
        WorkPlanIsRequired                         =79,
        ProjectIsRequired                          =80,
        ItemNotBudgted                             =81,
        OnlyPngImage                               =82,
        UserViewOnlyOwnDocuments                   =83,
        AllowApproverViewReqAndApprovedDoc         =84,
        InvalidScriptApprovalName                  =85,
        InvalidScript                              =86,
        EnableApprovalScriptInDocuments            =87,
        ParamNotFound                              =88,
        CardCodeNotInformed                        =89,
        CardNameNotInformed                        =90,
        /// <summary>
        /// Codes 91 to 111 are mostly nouns and short phrases such as Settings, Budget and
        /// DocNumber. DocumentPurchase at 91 shares its name with the type the approval service
        /// takes, but as a member of this enum it is only the number 91, and ApprovalsPedding at
        /// 110 is a separate value from Pending at 94.
        /// </summary>
        DocumentPurchase                           =91,
        OpenDocuments                              =92,
        ApprovedWaitingDecision                    =93,
        Pending                                    =94,
        ApprovalModel                              =95,
        ScriptApproval                             =96,
        Settings                                   =97,
        GeneralSettings                            =98,
        Extract                                    =99,
        Budget                                     =100,
        WorkPlan                                   =101,
        Projects                                   =102,
        SettingsDocument                           =103,
        SettingsParammters                         =104,
        MeasurementUnit                            =105,
        AndGroupOfMeasurementUnit                  =106,
        DocNumber                                  =107,
        DocumentsSAP                               =108,
        CompanySettings                            =109,
        ApprovalsPedding                           =110,
        TypeOfDocumentPurchase                     =111,
        /// <summary>
        /// InvalidCredentials at 112 is distinct from UserOrPassworNotMatch at 37 and
        /// ErrorUserSubstitutePassword at 466. The member aturUserHasBeenLocked starts with a
        /// lowercase letter, so Enum.Parse without ignoreCase needs that exact spelling to find
        /// 113.
        /// </summary>
        InvalidCredentials                         =112,
        aturUserHasBeenLocked                      =113,
        EnabledDocumentPurchase                    =114,
        EnableRequestPurchase                      =115,
        EnableFiscalEntry                          =116,
        PurchaseSettings                           =117,
        External                                   =118,
        Manual                                     =119,
        TaxesIsNotInformed                         =120,
        Created                                    =121,
        Changed                                    =122,
        PriceIsNotNullOrZero                       =123,
        UsageIsNotNull                             =124,
        CostCenterIsNull                           =125,
        PriceIsNotNull                             =126,
        EnableCostCenterInDocuments                =127,
        /// <summary>
        /// FirstCostCenter to FiveCostCenter take the consecutive values 128 to 132, so a position
        /// n from 1 to 5 maps by arithmetic: (MessageSystem)((int)MessageSystem.FirstCostCenter + n
        /// - 1) with n = 3 gives 130, which is ThirdCostCenter. This holds only while the five
        /// members keep consecutive numbers.
        /// </summary>
        FirstCostCenter                            =128,
        SecondCostCenter                           =129,
        ThirdCostCenter                            =130,
        FourCostCenter                             =131,
        FiveCostCenter                             =132,
        UserNotEmployed                            =133,
        DatabaseTypeNotInformed                    =134,
        InvalidConnectionString                    =135,
        /// <summary>
        /// Approved at 136 and Rejected at 137 are single-word codes set among error codes, and
        /// AllLinesApproveds at 320 and SomeLinesApproveds at 321 are further separate values, so a
        /// caller that reacts to approval results has to name each member it handles.
        /// </summary>
        Approved                                   =136,
        Rejected                                   =137,
        DocumentIsApproved                         =138,
        ObjTypeIsNotNull                           =139,
        /// <summary>
        /// allowedMarketingDocuments at 140, like requiredLicensecode at 233 and recordSetisNull at
        /// 619, starts with a lowercase letter; nameof and ToString() return each name exactly as
        /// declared, so any text built from these names keeps that casing.
        /// </summary>
        allowedMarketingDocuments                  =140,
        NoDocumentsAllowed                         =141,
        NoCompanyIdToRequest                       =142,
        ExistentTypeId                             =143,
        ExistentName                               =144,
        ClassificationNotFound                     =145,
        InvalidName                                =146,
        InvalidTypeId                              =147,
        ClassificationCanNotBeRemove               =148,
        Classification                             =149,
        NullClassificationUser                     =150,
        InvalidClassificationId                    =151,
        UnitMeasureNotFound                        =152,
        SymbolExceedsAllowedSize                   =153,
        InvalidSymbol                              =154,
        InvalidUnitName                            =155,
        InvalidTypeValueUnit                       =156,
        InvalidDecForQuantityToUnit                =157,
        InvalidDecForValueToUnit                   =158,
        UnitSymbolAlreadyExists                    =159,
        NullGuaranteeTax                           =160,
        ExistentGuaranteeTaxCode                   =161,
        NonExistentGuaranteeTax                    =162,
        NoClassificationUser                       =163,
        NullObject                                 =164,
        UnitMeasureAddon                           =165,
        NullSettingTaxPartner                      =166,
        NoSettingTaxPartner                        =167,
        ExistentWtCode                             =168,
        CardCode                                   =169,
        /// <summary>
        /// Empty and Len codes pair up at a fixed offset of 4 for three fields: EmptyState 171 with
        /// LenState 175, EmptyTaxCode 172 with LenTaxCode 176, and EmptyCFop 173 with LenCFop 177.
        /// EmptCompanySource at 170 has no Len partner and LenWtCode at 174 has no Empty partner,
        /// so the offset rule covers only those three pairs.
        /// </summary>
        EmptCompanySource                          =170,
        EmptyState                                 =171,
        EmptyTaxCode                               =172,
        EmptyCFop                                  =173,
        LenWtCode                                  =174,
        LenState                                   =175,
        LenTaxCode                                 =176,
        LenCFop                                    =177,
        NoDiscountGroup                            =178,
        NullDiscountGroup                          =179,
        GuaranteeTax                               =180,
        /// <summary>
        /// AddSuccessFull, UpdateSuccessFull and DeletedSuccesFull at 181 to 183, and
        /// SuccessMessage at 584, sit among codes named for failures; the number alone gives no way
        /// to tell success from failure, so callers that need that split must list the members
        /// themselves.
        /// </summary>
        AddSuccessFull                             =181,
        UpdateSuccessFull                          =182,
        DeletedSuccesFull                          =183,
        /// <summary>
        /// Holiday codes are spread over 184 to 187, 193 to 195 and 200, with tax and warehouse
        /// codes in between; DuplicateHoliday at 185 is distinct from DuplicateHolidayLines at 194,
        /// and InvalidHolidayLineDescLength at 187 from InvalidHolidayLineDescription at 193.
        /// </summary>
        InvalidHolidayLineYear                     =184,
        DuplicateHoliday                           =185,
        InvalidHolidayDescLength                   =186,
        InvalidHolidayLineDescLength               =187,
        NullTaxModelUser                           =188,
        ExistentTaxModelUser                       =189,
        NoUndertakingWarehouse                     =190,
        InvalidUseId                               =191,
        InvalidSeqCode                             =192,
        InvalidHolidayLineDescription              =193,
        DuplicateHolidayLines                      =194,
        HolidayNotFound                            =195,
        TaxModelUser                               =196,
        SettingTaxPartner                          =197,
        DiscountNameAlreadyExists                  =198,
        DiscountGroup                              =199,
        Holidays                                   =200,
        UndertakingUserExistInDataBase             =201,
        UndertakingUseNotrExistInDataBase          =202,
        UndertakingUser                            =203,
        /// <summary>
        /// Codes 204 to 211 mostly start with Invalid, and FinancialIndexNotFound at 215 and
        /// FinancialIndex at 219 share a topic; QuotationPerMonthMsg, QuotationPerDayMsg and
        /// DayUsefulMsg at 212 to 214 end in Msg, a suffix no other member uses. InvalidState at
        /// 208 is a different code from EmptyState at 171 and LenState at 175.
        /// </summary>
        InvalidIndex                               =204,
        InvalidCategory                            =205,
        InvalidDecimalPlacesIndex                  =206,
        InvalidSourceIndex                         =207,
        InvalidState                               =208,
        InvalidCounty                              =209,
        InvalidFinancialSymbol                     =210,
        InvalidCorrectionType                      =211,
        QuotationPerMonthMsg                       =212,
        QuotationPerDayMsg                         =213,
        DayUsefulMsg                               =214,
        FinancialIndexNotFound                     =215,
        InvalidWhsCode                             =216,
        NullUndertakingWarehouse                   =217,
        NoWarehouse                                =218,
        FinancialIndex                             =219,
        UndertakingWarehouse                       =220,
        GeneralParamters                           =221,
        /// <summary>
        /// Codes 222 to 226 end in IsNotNull and name a type document id, initial and next number,
        /// prefix and contract type, followed by the alternative number codes 227 to 229;
        /// AlternativeNumberNotSet at 274 shares that wording but lies outside this run.
        /// </summary>
        TypeDocumentIdIsNotNull                    =222,
        InitialNumberIsNotNull                     =223,
        NextNumberIsNotNull                        =224,
        PrefixIsNotNull                            =225,
        ContractTypeIsNotNull                      =226,
        AlternativeNumberExistInDataBase           =227,
        AlternativeNumberNotFound                  =228,
        AlternativeNumberContracts                 =229,
        ExistentProcess                            =230,
        RequiredCod                                =231,
        InvalidRangeNumber                         =232,
        requiredLicensecode                        =233,
        RequiredUser                               =234,
        DisapprovedByRangeDecision                 =235,
        ApprovedByRangeDecision                    =236,
        ApprovedRangeNotFound                      =237,
        ContractNotFounded                         =238,
        ProcessPriceGuaranterOnlyContractFurnisher =239,
        /// <summary>
        /// Codes 240 to 243 are named for initial measurement and balance checks;
        /// InicialBalanceIsNotNevativeNumber at 241 and InitialBalancyQuantityIsNotEqualsZero at
        /// 242 use the spelling shown, which nameof and Enum.Parse reproduce exactly.
        /// </summary>
        InitialMeasurementCantNotBeGreaterTheQuantityLine =240,
        InicialBalanceIsNotNevativeNumber          =241,
        InitialBalancyQuantityIsNotEqualsZero      =242,
        InitialBalanceIsNotBiggerThenLineTotal     =243,
        InstallmentNotDefinedToWithTypeOfRevenueOfItem  =244,
        BirthdayLineNotInformed                    =245,
        /// <summary>
        /// Most declarations from here on put spaces around the equals sign, which changes nothing,
        /// since only the value after = fixes the code. Codes 246 to 261 are named for billing,
        /// installment, additive and apportionment rules, and
        /// ForRecurringBillingOnlyValueMeasurementTypeAllowed at 246 and
        /// RecurringBillingLineCanOnlyBeMeasuredByValue at 261 are separate codes despite their
        /// similar wording.
        /// </summary>
        ForRecurringBillingOnlyValueMeasurementTypeAllowed = 246,
        EveryAdditiveMustHaveCreationDateTheCreationDateIsRequired = 247,
        EveryAdditiveMustHaveUserTheUserFieldRequired = 248,
        EveryAdditiveMustHaveTheContractFieldRequired = 249,
        EveryAdditiveMustHaveTheTypeIdFieldRequired = 250,
        BillingShallContainAtLeastOneInstallment = 251,
        RecurringBillingMustContainAtLeastOneInstallment = 252,
        OnlyInstallmentBillingMayHaveInstallments = 253,
        NonRecurringBillingShallContainAtMostOne   = 254,
        ThereMustBeAtLeastOneApportionmentLineForTheContractLine = 255,
        /// <summary>
        /// IntraBillingMustContainARecurrence at 256, RecurringRevenueShouldBeMeasuredByValue at
        /// 257 and RecurringBillingMustContainARecurrence at 258 overlap in wording; only the
        /// numbers tell them apart at run time.
        /// </summary>
        IntraBillingMustContainARecurrence         = 256,
        RecurringRevenueShouldBeMeasuredByValue    = 257,
        RecurringBillingMustContainARecurrence     = 258,
        EnterABillingType                          = 259,
        SplitBillingLineCanOnlyBeMeasuredByValue   = 260,
        RecurringBillingLineCanOnlyBeMeasuredByValue = 261,
        InvalidSegmentLength                       = 262,
        AlternativeItemNameLength                  = 263,
        PercentageIsNotEqualsZero                  = 264,
        InvalidTypeValue                           = 265,
        /// <summary>
        /// Discount and installment codes appear at 264 to 273 and 281, and again at 351 to 359 and
        /// 394 to 402; DiscoutDescriptionIsNotNull at 267 and DiscountWithNoDescription at 397, or
        /// DueDateIsMandatoryBecauseDiscountPortion at 268 and RequiredDueDate at 398, are similar
        /// checks with different codes.
        /// </summary>
        ThisOfDiscountDoesNotAllowParcelsToBeReported = 266,
        DiscoutDescriptionIsNotNull                = 267,
        DueDateIsMandatoryBecauseDiscountPortion   = 268,
        DateCanNotBeLessThanToday                  = 269,
        TotalDiscountCanNotBeGreaterTotalContract  = 270,
        PortionValueCanNotBeZero                   = 271,
        PortionValueCanNotBeNegative               = 272,
        YouCanOnlyChangeTheAmountofInstallmentsOfItemsWithInstallmentBilling  =273,
        AlternativeNumberNotSet                    = 274,
        CurrencyIsNotNull                          = 275,
        InvalidDateEnd                             = 276,
        InvalidDateConclusion                      = 277,
        ConditionPaymentNotSet                     = 278,
        ParcelNumberIsInvalid                      = 279,
        DescriptionOfDocumentNotNull               = 280,
        TotalDiscountIsEqualZero                   = 281,
        UserNotHavePermissionToAdd                 = 282,
        InvalidApprovalPattern                     = 283,
        PriceUnitInvalid                           = 284,
        EffetiveDateIsNotNull                      = 285,
        AlternativeItemNameLengthExceded           = 286,
        TheGuaranteedDataChoiceProcessIsAlsoSimilarForTheVendorAgreement = 287,
        MakeMeasurementAfterConcludedContract      = 288,
        /// <summary>
        /// ValidationNotInformed and ValidationLocalNotInformed at 289 and 290 are followed by
        /// InvalidQuery and ToBigQuery; NoQuery at 35, WrongQuerry at 408, ValidationQuery at 409,
        /// InvalidApprovalQuery at 479 and QueryApprovalRequest at 616 are further query-related
        /// codes at other values.
        /// </summary>
        ValidationNotInformed                      = 289,
        ValidationLocalNotInformed                 = 290,
        InvalidQuery                               = 291,
        ToBigQuery                                 = 292,
        NoDocumentOnContractFinilization           = 293,
        CanNotChangePartnerInContract              = 294,
        MeasurementWithNoDocument                  = 295,
        NoArchive                                  = 296,
        InvalidArchive                             = 297,
        NoFieldName                                = 298,
        NoSpaceOnFieldName                         = 299,
        EmptyFieldDescription                      = 300,
        EmptyFieldSize                             = 301,
        InvalidFieldName                           = 302,
        MandatoryOnSap                             = 303,
        EmptyDefaltVal                             = 304,
        ExistentUserFieldD                         = 305,
        EmptyUserField                             = 306,
        EmptyFieldName                             = 307,
        EmptyFieldTable                            = 308,
        EmptyHistType                              = 309,
        EmpryHistSource                            = 310,
        InvalidLineContract                        = 311,
        MaxLenght                                  = 312,
        /// <summary>
        /// Codes 313 to 325 are mostly named for approval outcomes and their reasons, such as
        /// ApprovedDocBySavedModel, ApprovedDocAutomaticaly and ReprovedAutomaticalyBySeq;
        /// ApprovedDocByConsultation at 474 and AutomaticallyApprovedWithoutConsultation at 477
        /// extend the same wording elsewhere in the table.
        /// </summary>
        ApprovedDocBySavedModel                    = 313,
        ApprovedDocAutomaticaly                    = 314,
        ApprovedDocByValues                        = 315,
        ReprovedDocByValues                        = 316,
        NoValuesIn                                 = 317,
        SameLocationOnApprovalRecords              = 318,
        AllLinesReproveds                          = 319,
        AllLinesApproveds                          = 320,
        SomeLinesApproveds                         = 321,
        RequiredReproveReason                      = 322,
        ReprovedAutomaticalyBySeq                  = 323,
        TryingAtualizeLotes                        = 324,
        UserCantJudgeDocument                      = 325,
        NoPendingFlux                              = 326,
        /// <summary>
        /// Codes 327 to 343 are mostly named for measurement states, with pairs such as
        /// MeasurementNotSendToCorrection at 330 and MeasurementSendToCorrection at 331 one apart;
        /// CantReproveMeasurementNotPending at 336 and MeasurementNotPending at 342 are distinct
        /// codes.
        /// </summary>
        MeasurementNotFound                        = 327,
        CompanyIdOfMeasurementNotFound             = 328,
        ApprovedMeasurement                        = 329,
        MeasurementNotSendToCorrection             = 330,
        MeasurementSendToCorrection                = 331,
        ContracttSendToCorrection                  = 332,
        InvalidAmount                              = 333,
        PendingDocAtualizated                      = 334,
        MeasurementUpdatedToPending                = 335,
        CantReproveMeasurementNotPending           = 336,
        MeasurementUpdatedToReproved               = 337,
        MeasurementUpdatedToApproved               = 338,
        HistWithNoSource                           = 339,
        NotMultFilial                              = 340,
        MeasurementComment                         = 341,
        MeasurementNotPending                      = 342,
        EnoughBalance                              = 343,
        DeliveryWithOrdersException                = 344,
        CantCloseDoc                               = 345,
        NeedSeqCode                                = 346,
        InvalidApprovalPlace                       = 347,
        OnlyOneApproverUser                        = 348,
        UniqueUserOnApprovalLevel                  = 349,
        InvalidApprovalSequence                    = 350,
        RequiredLineDiscount                       = 351,
        RequiredSourceDiscount                     = 352,
        RequiredCodeDiscount                       = 353,
        NeedBalanceOnContractDiscountLine          = 354,
        invalidMeasurementIdToDesc                 = 355,
        InvalidTypeIdToDesc                        = 356,
        invalidDescriptionToDesc                   = 357,
        invalidDiscValue                           = 358,
        InvalidDiscountGroup                       = 359,
        LineWithNoItemNumber                       = 360,
        LineWithNoItemNumberForItems               = 361,
        NoCotationNumberFor                        = 362,
        QuantityLowerThanZeroFor                   = 363,
        PriceLowerThanZeroFor                      = 364,
        NoMeasurement                              = 365,
        NoAttachment                               = 366,
        /// <summary>
        /// invalidMeasurementId at 367 and invalidMeasurementById at 368 differ by one word, and
        /// invalidMeasurementIdToDesc at 355 by a suffix; even with ignoreCase, Enum.Parse keeps
        /// the three apart because their letters differ, not only their case.
        /// </summary>
        invalidMeasurementId                       = 367,
        invalidMeasurementById                     = 368,
        invalidCalcBase                            = 369,
        InvalidWtCode                              = 370,
        InvalidBaseValue                           = 371,
        NeedConditionPayment                       = 372,
        NoDeliveryDate                             = 373,
        NegativeTotal                              = 374,
        NoTransporter                              = 375,
        PurchaseOrderComment                       = 376,
        NullQuotation                              = 377,
        NoQuotation                                = 378,
        NoItensToRequest                           = 379,
        NoContract                                 = 380,
        NoDocToContract                            = 381,
        /// <summary>
        /// Codes 382 to 392 are mostly named for status changes of contracts and documents;
        /// ContractUpdatedToApproved at 382 and DocumentUpdatedToApproved at 385 are separate
        /// values, and DocumentUpdateToPending at 390 lacks the d that DocumentUpdatedToCorrection
        /// at 386 has.
        /// </summary>
        ContractUpdatedToApproved                  = 382,
        ContractUpdatedToReproved                  = 383,
        PurchaseContractUpdatedToApprovalPending   = 384,
        DocumentUpdatedToApproved                  = 385,
        DocumentUpdatedToCorrection                = 386,
        WayClosedToReproveContact                  = 387,
        DocumentUpdatedToReproved                  = 388,
        CantSendContractToCorrection               = 389,
        DocumentUpdateToPending                    = 390,
        DocumentCriation                           = 391,
        DocumentRemove                             = 392,
        ContractWithNoId                           = 393,
        NoTypeValue                                = 394,
        CantInformInstallments                     = 395,
        MandatoryDiscount                          = 396,
        DiscountWithNoDescription                  = 397,
        RequiredDueDate                            = 398,
        SmallDueDate                               = 399,
        DiscValueLessThenZero                      = 400,
        DiscTypeOnDicountLine                      = 401,
        DiscLargerThanDocTotal                     = 402,
        MandatoryField                             = 403,
        NoZeroField                                = 404,
        ZeroQuotationLine                          = 405,
        AllowUpdateInDraftDocumentPending          = 406,
        DocumentCreatedWithoutArrivalProcess       = 407,
        WrongQuerry                                = 408,
        ValidationQuery                            = 409,
        DocNumberNotDefined                        = 410,
        InvalidContractLineIdsOfMeasurementLines   = 411,
        InvalidContractTax                         = 412,
        NoContractDiscount                         = 413,
        NoContractTax                              = 414,
        NoContractDownPayment                      = 415,
        InvalidFile                                = 416,
        CompanyDesconnected                        = 417,
        FileNotSet                                 = 418,
        ContractHeaderNotDefined                   = 419,
        RequestIsNotMultipartContent               = 420,
        DateMinToRequestIsFiveDays                 = 421,
        DefaultDimensionCodeNotSet                 = 422,
        CustomLanguage                             = 423,
        EnableUsageMarketingDocuments              = 424,
        NoEnoughBalance                            = 425,
        DeliveryDateLessThanLeadTimeItem           = 426,
        AddDocumentOnApprove                       = 427,
        InvalidQuotationSuplier                    = 428,
        QuotationSuplierNotFound                   = 429,
        InvalidMeasureValue                        = 430,
        /// <summary>
        /// Codes 431 to 441 are named for contract additives and echo the measurement wording at
        /// 327 to 338, for example ContractAdditiveUpdatedToApproved at 437 against
        /// MeasurementUpdatedToApproved at 338; AdditiveNotPending at 431 and
        /// ContractAdditiveNotPending at 438 are separate values.
        /// </summary>
        AdditiveNotPending                         = 431,
        ApprovedAdditive                           = 432,
        ContractAdditiveNotFound                   = 433,
        CantReproveContractAdditiveNotPending      = 434,
        ContractAdditiveUpdatedToReproved          = 435,
        ContractAdditiveUpdatedToPending           = 436,
        ContractAdditiveUpdatedToApproved          = 437,
        ContractAdditiveNotPending                 = 438,
        ContractAdditiveWithNoDocument             = 439,
        CompanyIdOfContractAdditiveNotFound        = 440,
        ContractAdditiveNotSendToCorrection        = 441,
        LinkedMeasurement                          = 442,
        InvalidRevenueTypeId                       = 443,
        InvalidProductSaleReportSource             = 444,
        /// <summary>
        /// Codes 445 to 447, 449 and 450 use the word order CenterCost, while CostCenter at 62 and
        /// CostCenterIsNull at 125 use the other order; a text search for one spelling misses the
        /// other.
        /// </summary>
        InvalidCenterCostCode                      = 445,
        CenterCostUserExistInDataBase              = 446,
        CenterCostUserNotExistInDataBase           = 447,
        MeasurementLineNotFound                    = 448,
        CenterCostIsMandatory                      = 449,
        InvalidCenterCostPeriod                    = 450,
        InvalidDocumentPurchaseCancel              = 451,
        NotContractAtive                           = 452,
        AllowedReleaseForBillingItemsMeasurement   = 453,
        LineNumber                                 = 454,
        Invalidcharacteristic                      = 455,
        ItemListMeasureUnitNotFound                = 456,
        ItemListPriceUnitNotFound                  = 457,
        ItemListPriceUnitInvalid                   = 458,
        ObligatoryObservation                      = 459,
        UpdateArchiveMessage                       = 460,
        UpdateMessageError                         = 461,
        AddMessageError                            = 462,
        ThereIsaLowerSequence                      = 463,
        TheUserDoesNotHavePermission               = 464,
        NoApprovalSequence                         = 465,
        ErrorUserSubstitutePassword                = 466,
        AllowEditPurchaseRequestAndOrderApproved   = 467,
        InvalidCodeDocument                        = 468,
        CantReproveMeasurementDocumentNotPending   = 469,
        CantApproveMeasurementDocumentNotPending   = 470,
        /// <summary>
        /// ExceptionOfType at 471 sits among approval and cancellation codes; like every member it
        /// is an int constant and carries no exception type or text of its own.
        /// </summary>
        ExceptionOfType                            = 471,
        AllowCancelPendingPurchaseOrder            = 472,
        AllowCancelPendingPurchaseRequester        = 473,
        ApprovedDocByConsultation                  = 474,
        Supplier                                   = 475,
        Customer                                   = 476,
        AutomaticallyApprovedWithoutConsultation   = 477,
        ColumnWasNotFound                          = 478,
        InvalidApprovalQuery                       = 479,
        MustReturnNumericValue                     = 480,
        QueryResultMustBe                          = 481,
        ErrorTryingRunQuery                        = 482,
        /// <summary>
        /// In the run from 483 to 487, the three names at 484 to 486 end in Exception; as with 39,
        /// that suffix is part of the identifier and does not create a throwable type.
        /// </summary>
        MeasurementCannotBeGreaterBalanceOfTheAdvance = 483,
        MeasurementApportionmentAlreadyProvisionedException = 484,
        MeasurementApportionmentDoesNotAllowedToBillException = 485,
        BusinessPartnerNotFoundException           = 486,
        ThereCannotBeAnyPendingAdditives           = 487,
        TypeDocumentDoesNotExistInTheBank          = 488,
        DocumentTypeCanNotBeRemoved                = 489,
        TypeDocumentDescriptionIsEmpty             = 490,
        /// <summary>
        /// TypeDocumentDescriptionMustNotExceed200Characters holds the value 491, and
        /// ReasonExceeded240Characters holds 533; the numbers inside these names are only text in
        /// the identifiers, and this enum stores no length limit.
        /// </summary>
        TypeDocumentDescriptionMustNotExceed200Characters   =491,
        DocumentTypeCanNotBeEdit                   = 492,
        AutomaticallyGeneratedMeasurementForBilling   = 493,
        ApportionmentNotFoundToContractItem                   = 494,
        InstallmentDoesNotFound                    = 495,
        InstallmentReleaseSuccess                  = 496,
        ClassificationNotFoundContract             = 497,
        UserDoesNotHavePermissionClassification    = 498,
        /// <summary>
        /// Codes 499 to 515 are mostly named for advances and their checks, such as AdvanceNotFound
        /// at 501 and TheAdvanceAmountIsGreaterThanTheContractBalance at 513; NoContractDownPayment
        /// at 415 and TheDownPaymentEntryDocumentDoesNotHaveAvailableBalance at 569 are named for a
        /// related topic at other values.
        /// </summary>
        Advances                                   = 499,
        AdvanceAlreadyProvisioned                  = 500,
        AdvanceNotFound                            = 501,
        TypeNotSpecifiedContract                   = 502,
        AdvanceAlreadyCancelled                    = 503,
        OnlyAdvancesWithStatusApproved             = 504,
        PaymentConditionIsMandatory                = 505,
        AdvanceOfContract                          = 506,
        NoBranchDefinedForCompany                  = 507,
        ContractIdIsMandatory                      = 508,
        TheAdvanceAmountMustBeGreaterThanZero      = 509,
        PaymentDueDateMustBeInformed               = 510,
        PaymentReleaseDateMustBeInformed           = 511,
        TheContractMustBeActive                    = 512,
        TheAdvanceAmountIsGreaterThanTheContractBalance = 513,
        TheAmountOfTheAdvanceAndTaxesWithheldIsGreaterThanTheBalance = 514,
        ThePaymentConditionIsInvalid               = 515,
        InvalidPaymentMethod                       = 516,
        NoItemFoundWithCode                        = 517,
        ContractPlusCompanyNotFound                = 518,
        BasedOnContractBilling                     = 519,
        InstallmentNotFound                        = 520,
        TaxModelUsageNotDefined                    = 521,
        MeasurementCanceledBillingException        = 522,
        UnableToCreateCancellationDocument         = 523,
        /// <summary>
        /// Codes 524 to 528 all end in InSap and are named for add, cancel, close, locate and
        /// update failures; ErrorAddingDocumentInSap at 524 is distinct from
        /// UnableToCreateCancellationDocument at 523 just before it.
        /// </summary>
        ErrorAddingDocumentInSap                   = 524,
        ErrorCancelingDocumentInSap                = 525,
        ErrorClosingDocumentInSap                  = 526,
        UnableToLocateRecordInSap                  = 527,
        ErrorUpdatingDocumentInSap                 = 528,
        DocumentNotFoundForTheContract             = 529,
        ContractDocumentNotFound                   = 530,
        InvalidFullFileName                        = 531,
        DefaultReseanNotEmpty                      = 532,
        ReasonExceeded240Characters                = 533,
        DefaultReasonInUse                         = 534,
        DefaultReasonNotInformed                   = 535,
        ThereNoInstallmentItemsInContract          = 536,
        MeasurementApportionmentNotFound           = 537,
        InvalidJson                                = 538,
        RecordSuccessfullyInvoiced                 = 539,
        ContractNumberIsNotActive                  = 540,
        ContractIsNotFromCustomer                  = 541,
        InvalidMsrAppStatusToBill                  = 542,
        ContractLineHasBeenTerminated              = 543,
        ProcessAllowedOnlyToInstallments           = 544,
        InstallmentIsNotOpen                       = 545,
        ContractLineIsByParticipation              = 546,
        ProcessNotAllowedToClassificationType      = 547,
        ContractWithCodeNotFound                   = 548,
        ContractLineWithCodeNotFound               = 549,
        MeasurementIsNotReleasedForBilling         = 550,
        ProcessOnlyToClassificationToNotGenerateSalesOrder = 551,
        StartDateMustBeInformed                    = 552,
        StartDateMustBeValidDate                   = 553,
        EndDateMustBeInformed                      = 554,
        EndDateMustBeValidDate                     = 555,
        /// <summary>
        /// Codes 556 to 565 are named for attachment checks; AttachmentDoesNotContainDocumentId at
        /// 557, AttachmentDoesNotContainContractId at 558, AttachmentdoesNotContainFile at 559 and
        /// AttachmentDoesNotContainTypeDocumentId at 565 differ in casing as well as wording, with
        /// a lowercase d in the name at 559.
        /// </summary>
        AttachmentIdNotProvided                    = 556,
        AttachmentDoesNotContainDocumentId         = 557,
        AttachmentDoesNotContainContractId         = 558,
        AttachmentdoesNotContainFile               = 559,
        ErrorsFoundInTheAttachmentRecord           = 560,
        ContractDocumentAttachNotInformed          = 561,
        TheReportedAttachmentWereNotFound          = 562,
        SomeAttachmentsNotFound                    = 563,
        FilesNotFound                              = 564,
        AttachmentDoesNotContainTypeDocumentId     = 565,
        PlaceIdNotImplemented                      = 566,
        PlaceIdNotBeChange                         = 567,
        ThereNoInstallmentInContract               = 568,
        TheDownPaymentEntryDocumentDoesNotHaveAvailableBalance = 569,
        NotCreateSalesOrder                        = 570,
        UseMarketingDocNumbering                   = 571,
        TypeIdNotProveded                          = 572,
        AccountingHistoryNotProveded               = 573,
        AccountMeasurementNotProveded              = 574,
        DistributionTaxWtCodeMustBeInformedOnlyForSprayedClassificationProvisionType = 575,
        WithholdingTaxNotFound                     = 576,
        ClassificationProvisionTypeNotFound        = 577,
        ClassificationNameWasExist                 = 578,
        ContractNotActive                          = 579,
        ErrorWhileUpdateAuthorization              = 580,
        ErrorWhileAddAuthorization                 = 581,
        AuthorizationSizeExeced                    = 582,
        UserDontHavePermissionToAcessResource      = 583,
        SuccessMessage                             = 584,
        NoCompaniesRegisteredInContract            = 585,
        SapSettingsNotFound                        = 586,
        /// <summary>
        /// ContractNorFoundWithId at 587, ContractNotFounded at 238, ContractPlusCompanyNotFound at
        /// 518 and ContractWithCodeNotFound at 548 are four separate not-found codes for contracts,
        /// so code that handles all of them by value must name each one.
        /// </summary>
        ContractNorFoundWithId                     = 587,
        ContractDocumentNotFoundWith               = 588,
        ContractDocumentAttachmentNotFoundWith     = 589,
        DocumentWithContractError                  = 590,
        DocumentWithAttachtError                   = 591,
        /// <summary>
        /// Codes 592 to 595 cover signing attachments and file size.
        /// </summary>
        AllAttachmentsSignedSuccessfully           = 592,
        AttachmentHasNotyetSent                    = 593,
        AttachmentLinkToProvider                   = 594,
        FileSizeExceeded                           = 595,
        /// <summary>
        /// Codes the web API's approval, attachment and purchase-document controllers name.
        /// </summary>
        PLACE_DOCUMENT_ID_NOT_FOUND                = 596,
        PLACE_APPROVAL_NOT_FOUND                   = 597,
        APPROVALPATTERN_NOT_FOUND                  = 598,
        NEXT_STEP_NOT_FOUND                        = 599,
        PREVIOUS_STEP_NOT_FOUND                    = 600,
        DOCUMENT_NOT_FOUND                         = 601,
        EMPLOYEE_NOT_FOUND                         = 602,
        /// <summary>
        /// MissingParameters at 603 and NotSupported at 604 use PascalCase, while 596 to 602 are
        /// upper case with underscores; Enum.Parse with ignoreCase set to true still needs the
        /// underscores, so place_approval_not_found matches 597 and placeapprovalnotfound matches
        /// nothing.
        /// </summary>
        MissingParameters                          = 603,
        NotSupported                               = 604,
        /// <summary>
        /// M19, M20, M21, M59 and M460 take the values 605 to 609, so (int)MessageSystem.M19 is
        /// 605; the digits in each name do not match the member's value.
        /// </summary>
        M19                                        = 605,
        M20                                        = 606,
        M21                                        = 607,
        M59                                        = 608,
        M460                                       = 609,
        /// <summary>
        /// Codes the infrastructure's purchase-document, approval, project, document-numbering and
        /// DI repositories name.
        /// </summary>
        ApprovalDocumentNotFound                   = 610,
        ConfigurationAuthorizationNoFound          = 611,
        Document_Number_Not_Exist                  = 612,
        MarketingDocumentCannotBeClosed            = 613,
        /// <summary>
        /// NOT_FOUND at 614 is a code of its own, not an alias for DocumentNotFound at 38 or
        /// DOCUMENT_NOT_FOUND at 601.
        /// </summary>
        NOT_FOUND                                  = 614,
        OperacaoNaoRealizada                       = 615,
        QueryApprovalRequest                       = 616,
        RubricaDimensionNotFound                   = 617,
        UserIsNotAnEmployee                        = 618,
        /// <summary>
        /// A member appended after this one with = 620 keeps every existing number, and the
        /// trailing comma on this line is legal C#, so appending needs no edit here. Reusing a
        /// number already taken would give two names to one value, and ToString() on that value
        /// would then return only one of them.
        /// </summary>
        recordSetisNull                            = 619,
    }
}
