/// <summary>
/// Four modes numbered zero to three; BLOCK_INPUT, zero, is the default value.
/// </summary>
public enum LOADING_TYPE
{
	BLOCK_INPUT = 0,
	CONNECTING,
	LOADING,
	ONLY_CIRCLE
}
