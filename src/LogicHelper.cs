/*
 * Static helpers that move Unity vectors, quaternions and colors to and from float arrays, copy
 * float arrays, set single axes of a Transform's local position, and pull tagged fields out of a
 * '#'-marked string. The array-filling overloads return without writing anything when the target
 * array is null or too short.
 */
using UnityEngine;

public class LogicHelper
{
	/// <summary>
	/// A null source or a size of zero returns null, not an empty array.
	/// </summary>
	public static float[] CopyToFloatArray(float[] fArray, int size)
	{
		if(fArray == null || size == 0)
			return null;

		float[] result = new float[size];
		for(int idx=0; idx<size; idx++)
			result[idx] = fArray[idx];

		return result;
	}

	/// <summary>
	/// Nothing is copied unless both arrays exist and each holds at least size elements.
	/// </summary>
	public static void CopyToFloatArray(float[] sArray, float[] dArray, int size)
	{
		if(sArray == null || dArray == null || size == 0)
			return;

		if(sArray.Length < size || dArray.Length < size)
			return;

		for(int idx=0; idx<size; idx++)
			dArray[idx] = sArray[idx];
	}

	public static float[] ConvertToFloatArray(Quaternion q)
	{
		float[] result = new float[4];
		result[0] = q.x;
		result[1] = q.y;
		result[2] = q.z;
		result[3] = q.w;
		return result;
	}

	public static void ConvertToFloatArray(Quaternion q, float[] fArray)
	{
		if(fArray == null)
			return;

		if(fArray.Length < 4)
			return;

		fArray[0] = q.x;
		fArray[1] = q.y;
		fArray[2] = q.z;
		fArray[3] = q.w;
	}

	public static float[] ConvertToFloatArray(Vector3 v3)
	{
		float[] result = new float[3];
		result[0] = v3.x;
		result[1] = v3.y;
		result[2] = v3.z;
		return result;
	}

	public static void ConvertToFloatArray(Vector3 v3, float[] fArray)
	{
		if(fArray == null)
			return;

		if(fArray.Length < 3)
			return;

		fArray[0] = v3.x;
		fArray[1] = v3.y;
		fArray[2] = v3.z;
	}

	public static float[] ConvertToFloatArray(Color col)
	{
		float[] result = new float[4];
		result[0] = col.r;
		result[1] = col.g;
		result[2] = col.b;
		result[3] = col.a;
		return result;
	}

	public static void ConvertToFloatArray(Color col, float[] fArray)
	{
		if(fArray == null)
			return;

		if(fArray.Length < 4)
			return;

		fArray[0] = col.r;
		fArray[1] = col.g;
		fArray[2] = col.b;
		fArray[3] = col.a;
	}

	/// <summary>
	/// Reads indices 0 to 3 in the same order the matching ConvertToFloatArray overload writes
	/// them, so a round trip restores the value.
	/// </summary>
	public static Quaternion ConvertToQuaternion(float[] fArray)
	{
		return new Quaternion(fArray[0], fArray[1], fArray[2], fArray[3]);
	}

	public static Vector3 ConvertToVector3(float[] fArray)
	{
		return new Vector3(fArray[0], fArray[1], fArray[2]);
	}

	public static Color ConvertToColor(float[] fArray)
	{
		return new Color(fArray[0], fArray[1], fArray[2], fArray[3]);
	}

	public static void SetXYtoLocalPosition(Transform tm, float x, float y)
	{
		float z = tm.localPosition.z;
		tm.localPosition = new Vector3(x, y, z);
	}

	public static void SetXtoLocalPosition(Transform tm, float x)
	{
		tm.localPosition = new Vector3(x, tm.localPosition.y, tm.localPosition.z);
	}

	public static void SetYtoLocalPosition(Transform tm, float y)
	{
		tm.localPosition = new Vector3(tm.localPosition.x, y, tm.localPosition.z);
	}

	public static void SetZtoLocalPosition(Transform tm, float z)
	{
		tm.localPosition = new Vector3(tm.localPosition.x, tm.localPosition.y, z);
	}

	public static string[] GetItemsFormStringData(char splitChar, string szData) // # 를 구분자로 하여 구문된 문자열에서 구문을 분석하여 구문 문자열을 리턴
	{
		if(szData == null)
			return null;

		if(szData.Length <= 3)
			return null;

		// The first pass counts matching tags. A tag counts only if at least one character follows
		// its colon, and a count of zero returns null.
		int nCount = 0;
		for(int i=0 ; i<szData.Length ; i++)
		{
			if(szData[i] == '#' && i+3 < szData.Length && szData[i+1] == splitChar && szData[i+2] == ':')
			{
				++nCount;
			}
		}

		if(nCount == 0)
			return null;

		string[] ret = new string[nCount];
		bool split_start = false;
		bool data_start = false;
		int nIdx = 0;
		ret[nIdx] = string.Empty;
		// Example with splitChar 'a' and "#a:foo#b:bar": one tag matches, so nCount is 1 and "foo"
		// fills slot 0. At the second '#', nIdx would become 1, which equals nCount, so the loop
		// stops.
		for(int i=0 ; i<szData.Length ; i++)
		{
			if(szData[i] == '#')
			{
				split_start = false;
				if(data_start)
				{
					// A slot advances only once it holds text, so a tag with no data shares its
					// slot with the next tag, and slots after the last filled one stay null.
					if(ret[nIdx].Length > 0)
					{
						++nIdx;
						if(nIdx >= nCount)
							break;

						ret[nIdx] = string.Empty;
					}
				}
				data_start = false;

				if(i+3 < szData.Length && szData[i+1] == splitChar && szData[i+2] == ':')
					split_start = true;
			}
			else if(szData[i] == ':' && i >= 2 && szData[i-2] == '#')
			{
				// A ':' two places after a '#' ends the tag header and starts data only for a
				// matching tag; any other colon is copied as data.
				if(split_start)
					data_start = true;
			}
			else if(data_start)
			{
				ret[nIdx] += szData[i];
			}
		}
		return ret;
	}
}
