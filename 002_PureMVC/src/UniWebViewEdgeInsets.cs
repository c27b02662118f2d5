/*
 * Holds four integer margins and compares them by value. Equals needs the same runtime type and
 * all four sides matching, and both operators defer to it.
 */
using System;

[Serializable]
public class UniWebViewEdgeInsets {
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) {
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	public override int GetHashCode () {
		// Sums the sides, so equal insets always hash alike, while (1,2,3,4) and (4,3,2,1) share
		// the hash ten yet are unequal.
		return (top + left + bottom + right).GetHashCode();
	}

	public override bool Equals(object obj) {
		if (obj == null || GetType() != obj.GetType()) {
			return false;
		}

		UniWebViewEdgeInsets ins = (UniWebViewEdgeInsets)obj;
		return (top == ins.top) && (left == ins.left) && (bottom == ins.bottom) && (right == ins.right);
	}

	public static bool operator == (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
		// ReferenceEquals avoids recursing into this operator; two nulls compare equal, and one
		// null against an instance does not.
		if (object.ReferenceEquals(inset1, null)) {
			return object.ReferenceEquals(inset2, null);
		}
		return inset1.Equals(inset2);
	}
	
	public static bool operator != (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
		return !(inset1 == inset2);
	}
}
