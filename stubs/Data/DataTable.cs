// Replacement for the DataTable/DataRow result of a database query (global namespace), as the
// scripts read it: foreach over table.Rows, row[columnIndex].
// Building one: var table = new DataTable(); table.Rows.Add(new DataRow(values));
// where values holds the row's columns in query order. The scripts unbox the values directly,
// e.g. (int)row[0] and (string)row[1], so integer columns must be stored as int (not long) and
// text columns as string.
using System.Collections.Generic;

public class DataTable
{
	public List<DataRow> Rows { get; private set; }

	public DataTable()
	{
		Rows = new List<DataRow>();
	}
}

public class DataRow
{
	readonly object[] values;

	public DataRow(object[] values)
	{
		this.values = values;
	}

	public object this[int column]
	{
		get { return values[column]; }
	}
}
