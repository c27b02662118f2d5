/*
 * Cursor over text split into lines by CRLF; GetNext and skip share m_iOffset. A bare LF is not a
 * separator and stays inside its line.
 */
using System;

public class TabSplitFile
{
	public TabSplitFile(string content)
	{
		this.m_strContent = content;
		this.m_iOffset = 0;
	}

	/// <summary>
	/// Moves past num lines; a last line without CRLF is passed by jumping to the end, where
	/// further skips stop.
	/// </summary>
	public void skip(int num)
	{
		int num2 = 0;
		while (num-- > 0)
		{
			num2 = this.m_strContent.IndexOf("\r\n", this.m_iOffset);
			if (num2 != -1)
			{
				this.m_iOffset = num2 + 2;
			}
			else
			{
				if (this.m_iOffset == this.m_strContent.Length)
				{
					break;
				}
				this.m_iOffset = this.m_strContent.Length;
			}
		}
	}

	/// <summary>
	/// Returns null at the end: "a\tb\r\nc" yields "a\tb", then "c", then null, and a trailing CRLF
	/// adds no empty line.
	/// </summary>
	public TSFLineIterator GetNext()
	{
		TSFLineIterator tsflineIterator = null;
		int num = this.m_strContent.IndexOf("\r\n", this.m_iOffset);
		if (num != -1)
		{
			tsflineIterator = new TSFLineIterator(this.m_strContent.Substring(this.m_iOffset, num - this.m_iOffset));
			this.m_iOffset = num + 2;
		}
		else if (this.m_iOffset != this.m_strContent.Length)
		{
			tsflineIterator = new TSFLineIterator(this.m_strContent.Substring(this.m_iOffset));
			this.m_iOffset = this.m_strContent.Length;
		}
		return tsflineIterator;
	}

	private string m_strContent;

	private int m_iOffset;
}
