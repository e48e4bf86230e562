/*
 * Enum of field data types, from Text (0) through Table (8).
 */
using System;

namespace Renvoria.WebScan.Model
{
	public enum DataType
	{
		Text,
		TextArea,
		Checkbox,
		Number,
		Date,
		DateTime,
		Picklist,
		MultiSelect,
		Table
    }
}
