/// <summary>
/// Names ten steps numbered zero to nine, from NONE through a receipt-validation wait,
/// ONSMART_RECEIPT_VALID_WAIT.
/// </summary>
public enum IAB_STEP
{
	NONE = 0,
	IAB_INIT_WAIT,
	IAB_QUERY_INVENTORY_WAIT,
	IAB_PENDING_BILLING_REQ_WAIT,
	IAB_PENDING_BILLING_CONSUME_REQ,
	IAB_PENDING_BILLING_CONSUME_WAIT,
	IAB_PENDING_BILLING_CHECK,
	IAB_PURCHASE_RESULT_WAIT,
	IAB_CONSUME_RESULT_WAIT,
	ONSMART_RECEIPT_VALID_WAIT
}
