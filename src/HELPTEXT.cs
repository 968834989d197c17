/// <summary>
/// Indexes help text for two pages from zero; T_MAX gives the count, thirteen.
/// </summary>
public enum HELPTEXT
{
	PG1_TITLE = 0,
	PG1_MSG1,
	PG1_MSG2,
	PG1_MSG3,
	PG1_MSG4,
	PG1_MSG5,
	PG1_MSG6,
	PG2_TITLE,
	PG2_MSG1,
	PG2_MSG2,
	PG2_MSG3,
	PG2_MSG4,
	PG2_MSG5,
	T_MAX
}
