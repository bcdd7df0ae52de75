using System;
using System.Data;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Typed data set of the blocks of an RF tag: one row per block, followed by one row per field
    /// of that block. Every column holds display text.
    /// </summary>
    public class BlocksDataSet : DataSet
    {
        public const string BlocksTableName = "Blocks";

        public BlocksDataSet()
        {
            DataSetName = "BlocksDataSet";
            Tables.Add(new BlocksDataTable());
        }

        public BlocksDataTable Blocks
        {
            get { return Tables[BlocksTableName] as BlocksDataTable; }
        }

        public class BlocksDataTable : DataTable
        {
            public BlocksDataTable()
                : base(BlocksTableName)
            {
                foreach (string columnName in new[] { "Index", "Type", "Value", "Format", "DataSource", "Access", "Lock", "Verify" })
                {
                    Columns.Add(columnName, typeof(string));
                }
            }

            // Looked up by name, so a table built by Clone or Copy finds its own columns.
            public DataColumn IndexColumn
            {
                get { return Columns["Index"]; }
            }

            public DataColumn TypeColumn
            {
                get { return Columns["Type"]; }
            }

            public DataColumn ValueColumn
            {
                get { return Columns["Value"]; }
            }

            public DataColumn FormatColumn
            {
                get { return Columns["Format"]; }
            }

            public DataColumn DataSourceColumn
            {
                get { return Columns["DataSource"]; }
            }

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
                return (BlocksRow)NewRow();
            }

            public void AddBlocksRow(BlocksRow row)
            {
                Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new BlocksDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BlocksRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BlocksRow);
            }
        }

        public class BlocksRow : DataRow
        {
            private readonly BlocksDataTable blocksTable;

            internal BlocksRow(DataRowBuilder builder)
                : base(builder)
            {
                blocksTable = (BlocksDataTable)Table;
            }

            public string Index
            {
                get { return GetText(blocksTable.IndexColumn); }
                set { SetText(blocksTable.IndexColumn, value); }
            }

            public string Type
            {
                get { return GetText(blocksTable.TypeColumn); }
                set { SetText(blocksTable.TypeColumn, value); }
            }

            public string Value
            {
                get { return GetText(blocksTable.ValueColumn); }
                set { SetText(blocksTable.ValueColumn, value); }
            }

            public string Format
            {
                get { return GetText(blocksTable.FormatColumn); }
                set { SetText(blocksTable.FormatColumn, value); }
            }

            public string DataSource
            {
                get { return GetText(blocksTable.DataSourceColumn); }
                set { SetText(blocksTable.DataSourceColumn, value); }
            }

            public string Access
            {
                get { return GetText(blocksTable.AccessColumn); }
                set { SetText(blocksTable.AccessColumn, value); }
            }

            public string Lock
            {
                get { return GetText(blocksTable.LockColumn); }
                set { SetText(blocksTable.LockColumn, value); }
            }

            public string Verify
            {
                get { return GetText(blocksTable.VerifyColumn); }
                set { SetText(blocksTable.VerifyColumn, value); }
            }

            // An unset column holds DBNull; it reads as null.
            private string GetText(DataColumn column)
            {
                return this[column] as string;
            }

            private void SetText(DataColumn column, string value)
            {
                this[column] = (object)value ?? DBNull.Value;
            }
        }
    }
}
