/*
 * Static helpers shared across the client. Parsers turn separator-delimited config strings into
 * int, float and string arrays, and formatters build timer text and colored server-state labels.
 * Smaller utilities reparent objects, read Unix time, trim display text and pack flags into an
 * int. The only state is the epoch constant used by timestamp, and most methods work only on their
 * arguments.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class GlobalTools
{
	/// <summary>
	/// Unix epoch in UTC; timestamp subtracts it from UtcNow, so both sides stay in UTC.
	/// </summary>
	public static DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Maps a server state code to an NGUI color-tagged label; 0 and 2 share a label, and any other
	/// code, such as 3, returns an empty string.
	/// </summary>
	public static string getState(int state)
	{
		string result = string.Empty;
		switch (state)
		{
		case 0:
		case 2:
			result = "[636363]维护[-]";
			break;
		case 1:
			result = "[84ff00]空闲[-]";
			break;
		case 4:
			result = "[FFF800]繁忙[-]";
			break;
		case 5:
			result = "[f4532f]爆满[-]";
			break;
		}
		return result;
	}

	/// <summary>
	/// Each piece goes through float.Parse under the invariant culture, so an empty piece from "1,2,"
	/// throws, and a null str throws rather than returning null.
	/// </summary>
	public static float[] strToFloatArray(string str, char sp = ',')
	{
		string[] array = str.Split(new char[]
		{
			sp
		});
		float[] array2 = new float[array.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array2[i] = float.Parse(array[i], CultureInfo.InvariantCulture);
		}
		return array2;
	}

	/// <summary>
	/// Rows split on ';' and columns on ','; "1,2;3" gives [[1,2],[3]], so rows may differ in
	/// length.
	/// </summary>
	public static float[][] strToFloatTwoArray(string str)
	{
		string[] array = str.Split(new char[]
		{
			';'
		});
		float[][] array2 = new float[array.Length][];
		for (int i = 0; i < array.Length; i++)
		{
			string[] array3 = array[i].Split(new char[]
			{
				','
			});
			float[] array4 = new float[array3.Length];
			for (int j = 0; j < array3.Length; j++)
			{
				array4[j] = float.Parse(array3[j], CultureInfo.InvariantCulture);
			}
			array2[i] = array4;
		}
		return array2;
	}

	public static int[][] strToIntTwoArray(string str)
	{
		string[] array = str.Split(new char[]
		{
			';'
		});
		int[][] array2 = new int[array.Length][];
		for (int i = 0; i < array.Length; i++)
		{
			// strToIntArray returns null for an empty row, so "1;;2" yields a null middle row.
			array2[i] = GlobalTools.strToIntArray(array[i], ',');
		}
		return array2;
	}

	/// <summary>
	/// Returns null for null or empty input; otherwise every piece must parse as an int or
	/// int.Parse throws.
	/// </summary>
	public static int[] strToIntArray(string str, char sp = ',')
	{
		if (string.IsNullOrEmpty(str))
		{
			return null;
		}
		return GlobalTools.arrayIntToInt(str.Split(new char[]
		{
			sp
		}));
	}

	public static int[] strToIntArrayBysemicolon(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return null;
		}
		return GlobalTools.arrayIntToInt(str.Split(new char[]
		{
			';'
		}));
	}

	private static int[] arrayIntToInt(string[] strArray)
	{
		int[] array = new int[strArray.Length];
		for (int i = 0; i < strArray.Length; i++)
		{
			array[i] = int.Parse(strArray[i]);
		}
		return array;
	}

	public static string[][] strToStringTwoArray(string str)
	{
		string[] array = str.Split(new char[]
		{
			';'
		});
		string[][] array2 = new string[array.Length][];
		for (int i = 0; i < array.Length; i++)
		{
			// The inner split is ',', overriding strToStringArray's default ';'.
			array2[i] = GlobalTools.strToStringArray(array[i], ',');
		}
		return array2;
	}

	public static string[] strToStringArray(string str, char split = ';')
	{
		if (string.IsNullOrEmpty(str))
		{
			return null;
		}
		return str.Split(new char[]
		{
			split
		});
	}

	/// <summary>
	/// Reads exactly two columns per row: extra columns are dropped and a one-column row throws
	/// IndexOutOfRangeException; "1,2;3,4" gives a 2x2 array.
	/// </summary>
	public static float[,] StringToArray(string strStringSource, char charRowSepartor = ';', char charColumnSepartor = ',')
	{
		string[] array = strStringSource.Split(new char[]
		{
			charRowSepartor
		});
		int num = array.Length;
		float[,] array2 = new float[num, 2];
		for (int i = 0; i < num; i++)
		{
			string[] array3 = array[i].Split(new char[]
			{
				charColumnSepartor
			});
			array2[i, 0] = Convert.ToSingle(array3[0], CultureInfo.InvariantCulture);
			array2[i, 1] = Convert.ToSingle(array3[1], CultureInfo.InvariantCulture);
		}
		return array2;
	}

	public static int[,] StringToIntArray(string strStringSource, char charRowSepartor = ';', char charColumnSepartor = ',')
	{
		string[] array = strStringSource.Split(new char[]
		{
			charRowSepartor
		});
		int num = array.Length;
		int[,] array2 = new int[num, 2];
		for (int i = 0; i < num; i++)
		{
			string[] array3 = array[i].Split(new char[]
			{
				charColumnSepartor
			});
			array2[i, 0] = Convert.ToInt32(array3[0]);
			array2[i, 1] = Convert.ToInt32(array3[1]);
		}
		return array2;
	}

	/// <summary>
	/// Formats seconds as HH:MM:SS but drops hours when zero: 3725 is 1 h, 2 min, 5 s, giving
	/// "01:02:05", while 125 gives "02:05".
	/// </summary>
	public static string ConvertIntToTime(int time)
	{
		string text = string.Empty;
		int num = time / 3600;
		int num2 = (time - num * 3600) / 60;
		int num3 = time % 60;
		if (num > 0)
		{
			if (num < 10)
			{
				string text2 = text;
				text = string.Concat(new object[]
				{
					text2,
					"0",
					num,
					":"
				});
			}
			else
			{
				text = num + ":";
			}
		}
		if (num2 > 0)
		{
			if (num2 < 10)
			{
				string text2 = text;
				text = string.Concat(new object[]
				{
					text2,
					"0",
					num2,
					":"
				});
			}
			else
			{
				text = text + num2 + ":";
			}
		}
		else
		{
			// Minutes are always printed, so the result has at least two fields.
			text += "00:";
		}
		if (num3 >= 0)
		{
			if (num3 < 10)
			{
				text = text + "0" + num3;
			}
			else
			{
				text += num3.ToString();
			}
		}
		return text;
	}

	/// <summary>
	/// Appends hour, minute and second suffixes, leaving out zero hours and minutes but always
	/// printing seconds; 3605 has no minute part.
	/// </summary>
	public static string ConvertIntToTimeStr(int time)
	{
		string text = string.Empty;
		int num = time / 3600;
		int num2 = (time - num * 3600) / 60;
		int num3 = time % 60;
		string str = num + "小时";
		string str2 = num2 + "分";
		string str3 = num3 + "秒";
		if (num > 0)
		{
			text += str;
		}
		if (num2 > 0)
		{
			text += str2;
		}
		return text + str3;
	}

	/// <summary>
	/// Moves an existing object rather than instantiating a copy, then resets its local transform
	/// to the parent's origin; only the root's layer changes, not its children's.
	/// </summary>
	public static void AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab != null && parent != null)
		{
			Transform transform = prefab.transform;
			transform.parent = parent.transform;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
			prefab.layer = parent.layer;
		}
	}

	/// <summary>
	/// Has effect only if the material's shader declares _EffectAmount.
	/// </summary>
	public static void ApplayGreyShader(Material mat, float amount)
	{
		mat.SetFloat("_EffectAmount", amount);
	}

	public static int timestamp
	{
		get
		{
			return (int)(DateTime.UtcNow - GlobalTools.baseTime).TotalSeconds;
		}
	}

	/// <summary>
	/// ASCIIEncoding turns each non-ASCII char into '?' (63), which counts as two, other chars as
	/// one. The char that pushes the count past len is still kept, so "abc" with len 2 keeps all
	/// three, and the ellipsis is added whenever the Encoding.Default byte length exceeds len,
	/// giving "abc…".
	/// </summary>
	public static string CutString(string inputString, int len)
	{
		ASCIIEncoding asciiencoding = new ASCIIEncoding();
		int num = 0;
		string text = string.Empty;
		byte[] bytes = asciiencoding.GetBytes(inputString);
		for (int i = 0; i < bytes.Length; i++)
		{
			if (bytes[i] == 63)
			{
				num += 2;
			}
			else
			{
				num++;
			}
			try
			{
				text += inputString.Substring(i, 1);
			}
			catch
			{
				break;
			}
			if (num > len)
			{
				break;
			}
		}
		byte[] bytes2 = Encoding.Default.GetBytes(inputString);
		if (bytes2.Length > len)
		{
			text += "…";
		}
		return text;
	}

	/// <summary>
	/// Keeps chars passing char.IsNumber, which includes Unicode digits, plus the letter "A"; null
	/// or empty gives "0", but input with nothing kept gives an empty string.
	/// </summary>
	public static string GetIsNumber(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return "0";
		}
		string text = string.Empty;
		for (int i = 0; i < str.Length; i++)
		{
			if (char.IsNumber(str, i))
			{
				text += str.Substring(i, 1);
			}
			else if (str.Substring(i, 1) == "A" || str.Substring(i, 1) == string.Empty)
			{
				text += str.Substring(i, 1);
			}
		}
		return text;
	}

	/// <summary>
	/// Floors, so 130 gives 2 and -1 gives -1.
	/// </summary>
	public static int ConvertPixelToMetre(float pixel)
	{
		return Mathf.FloorToInt(pixel / 64f);
	}

	public static T GetByte2Object<T>() where T : class
	{
		byte[] bytes = FileTools.ReadFile("Assets/Resources/text/RoleData.txt", null);
		return BytesConvertor.ToObject<T>(bytes);
	}

	public static bool SetObjet2Byte(object obj)
	{
		FileTools.WriteFile(BytesConvertor.ToBytes(obj), "Assets/Resources/text/RoleData.txt");
		return true;
	}

	/// <summary>
	/// Sets bit id in a flag mask: id 3 ORs in 8. C# masks the shift count to five bits, so id 32
	/// wraps to bit 0 and id 31 sets the sign bit.
	/// </summary>
	public static int AddIntToControlId(int controlId, int id)
	{
		controlId |= 1 << id;
		return controlId;
	}

	public static bool DetectIntToControlId(int controlId, int id)
	{
		int num = 1 << id;
		return (controlId & num) == num;
	}
}
