/// <summary>
/// Seven steps from NONE at zero; ONSMART_RECEIPT_VALID_WAIT here equals five, not IAB_STEP's nine.
/// </summary>
public enum IAP_STEP
{
	NONE = 0,
	IAP_PRODUCT_DATA_WAIT,
	IAP_PURCHASE_RESULT_WAIT,
	IAP_SAND_RECEIPT_VALID_WAIT,
	IAP_REAL_RECEIPT_VALID_WAIT,
	ONSMART_RECEIPT_VALID_WAIT,
	PENDING_TRANSACTION_CHECK
}
