/// <summary>
/// An on/off flag of the info server's records (nISCONFIRMPHONNUM, nISPHONE ...): 0 is off.
/// </summary>
public enum FLAG
{
	OFF = 0
}
