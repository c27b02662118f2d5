/*
 * Reads tab-separated fields of one line in order, keeping the position in m_iOffset; GetInt
 * parses with current-culture rules and GetFloat with invariant-culture rules.
 */
using System;
using System.Globalization;

public class TSFLineIterator
{
	public TSFLineIterator(string content)
	{
		this.m_strContent = content;
	}

	public string GetString()
	{
		int num = this.m_strContent.IndexOf("\t", this.m_iOffset);
		if (num != -1)
		{
			string result = this.m_strContent.Substring(this.m_iOffset, num - this.m_iOffset);
			this.m_iOffset = num + 1;
			return result;
		}
		// The last field does not move the offset, so later reads return it again: for "1\t2",
		// GetInt gives 1, then 2, then 2.
		return this.m_strContent.Substring(this.m_iOffset);
	}

	public int GetInt()
	{
		return int.Parse(this.GetString());
	}

	public float GetFloat()
	{
		return float.Parse(this.GetString(), CultureInfo.InvariantCulture);
	}

	public void Skip(int tabs)
	{
		int num = 0;
		while (tabs-- > 0)
		{
			num = this.m_strContent.IndexOf("\t", this.m_iOffset);
			this.m_iOffset = num + 1;
		}
	}

	private int m_iOffset;

	private string m_strContent;
}
