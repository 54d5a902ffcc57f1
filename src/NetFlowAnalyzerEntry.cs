/*
 * Holds one analyzer option: display text, a value, its parent's value and a type. ToString
 * returns the text, so anything that lists these entries by ToString shows Text.
 */
using System;

namespace TelvaTor
{
	internal class NetFlowAnalyzerEntry
	{
		private String strText;
		private String strValue;
		private String strParentValue;
		private NetFlowAnalyzerType altType;

		public String Text 
		{
			get { return strText; }
			set { strText = value; }
		}

		public String Value
		{
			get { return strValue; }
			set { strValue = value; }
		}

		public String ParentValue 
		{
			get { return strParentValue; }
			set { strParentValue = value; }
		}

		public NetFlowAnalyzerType Type 
		{
			get { return altType; }
			set { altType = value; }
		}

		public override String ToString()
		{
			return strText;
		}

	}
}
