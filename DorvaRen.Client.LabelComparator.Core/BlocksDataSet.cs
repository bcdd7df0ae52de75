/*
 * Defines a table of eight string columns whose rows expose each column as a string property, with
 * null mapped to and from DBNull. A new row comes from NewBlocksRow, whose cast works only because
 * NewRowFromBuilder always builds a BlocksRow. That row stays detached until AddBlocksRow adds it.
 */
using System;
using System.Data;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Typed data set of the blocks of an RF tag: one row per block, followed by one row per field
    /// of that block. Every column holds display text; an unset column reads as null.
    /// </summary>
    public class BlocksDataSet : DataSet
    {
        public class BlocksDataTable : DataTable
        {
            public BlocksDataTable()
            {
                // Columns are created in this array's order, so Index is column 0 and Verify
                // column 7. Each column is typed string, so a cell holds either a string or
                // DBNull.
                foreach (string columnName in new[] { "Index", "Type", "Value", "Format", "DataSource", "Access", "Lock", "Verify" })
                {
                    Columns.Add(columnName, typeof(string));
                }
            }

            /// <summary>
            /// Only Access, Lock and Verify have column accessors; the other five columns are
            /// reached by name.
            /// </summary>
            public DataColumn AccessColumn
            {
                get { return Columns["Access"]; }
            }

            public DataColumn LockColumn
            {
                get { return Columns["Lock"]; }
            }

            public DataColumn VerifyColumn
            {
                get { return Columns["Verify"]; }
            }

            public BlocksRow NewBlocksRow()
            {
                // NewRow goes through the NewRowFromBuilder override below, so the cast cannot
                // fail for rows of this table.
                return (BlocksRow)NewRow();
            }

            public void AddBlocksRow(BlocksRow row)
            {
                // DataTable throws if the row already belongs to this or another table, so each
                // row from NewBlocksRow can be added once.
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BlocksRow(builder);
            }

            /// <summary>
            /// GetRowType must name the same type NewRowFromBuilder creates, since DataTable uses
            /// it when it builds typed row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(BlocksRow);
            }
        }

        public class BlocksRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly gets rows only through
            /// NewBlocksRow.
            /// </summary>
            internal BlocksRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Index
            {
                // The column is looked up by name on every access, and `as string` turns a DBNull
                // cell into null.
                get { return this["Index"] as string; }
                // A null value is written as DBNull.Value, which marks the column as unset, so the
                // getter reads null back.
                set { this["Index"] = (object)value ?? DBNull.Value; }
            }

            public string Type
            {
                get { return this["Type"] as string; }
                set { this["Type"] = (object)value ?? DBNull.Value; }
            }

            public string Value
            {
                get { return this["Value"] as string; }
                set { this["Value"] = (object)value ?? DBNull.Value; }
            }

            public string Format
            {
                get { return this["Format"] as string; }
                set { this["Format"] = (object)value ?? DBNull.Value; }
            }

            public string DataSource
            {
                get { return this["DataSource"] as string; }
                set { this["DataSource"] = (object)value ?? DBNull.Value; }
            }

            public string Access
            {
                get { return this["Access"] as string; }
                set { this["Access"] = (object)value ?? DBNull.Value; }
            }

            public string Lock
            {
                get { return this["Lock"] as string; }
                set { this["Lock"] = (object)value ?? DBNull.Value; }
            }

            public string Verify
            {
                get { return this["Verify"] as string; }
                set { this["Verify"] = (object)value ?? DBNull.Value; }
            }
        }
    }
}
