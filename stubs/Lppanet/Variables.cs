// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: the label's variables (data sources) as plain data read from a
// label file. Form and database variables are Free objects whose DataSource is DS_FORM / DS_DATABASE.

using System.Collections.Generic;
using Tkx.Lppa.Collections;

namespace Tkx.Lppa
{
    public class Variables : ObjectsOfKind<Variable>
    {
        internal Variables(List<Variable> variables)
            : base(variables)
        {
            this.Formulas = new Formulas(variables);
            this.Dates = new Dates(variables);
        }

        /// <summary>The first variable of that name (ordinal), or null.</summary>
        public Variable this[string name]
        {
            get { return this.items.Find(item => string.Equals(item.Name, name, System.StringComparison.Ordinal)); }
        }

        /// <summary>The Formula variables.</summary>
        public Formulas Formulas { get; }

        /// <summary>The DateTime variables.</summary>
        public Dates Dates { get; }
    }

    public class Formulas : ObjectsOfKind<Formula>
    {
        internal Formulas(List<Variable> variables)
            : base(variables)
        {
        }
    }

    public class Dates : ObjectsOfKind<DateTime>
    {
        internal Dates(List<Variable> variables)
            : base(variables)
        {
        }
    }

    public class Variable
    {
        internal Variable(DataSourceType dataSource)
        {
            this.DataSource = dataSource;
            this.Name = string.Empty;
            this.Value = string.Empty;
        }

        public string Name { get; internal set; }

        public string Value { get; set; }

        public DataSourceType DataSource { get; }

        /// <summary>The maximum length of the value; by default the length of the value read from the label.</summary>
        public int Length { get; internal set; }
    }

    /// <summary>A free variable; also form (DS_FORM) and database (DS_DATABASE) variables.</summary>
    public class Free : Variable
    {
        internal Free(DataSourceType dataSource)
            : base(dataSource)
        {
            this.Prompt = string.Empty;
            this.TriggerMode = TriggerMode.lppmNumbersOfPrintedLabels;
        }

        public string Prompt { get; internal set; }

        public bool ISO { get; internal set; }

        public int BaseType { get; internal set; }

        public bool IncludeInLogFile { get; internal set; }

        public bool CounterUse { get; internal set; }

        public bool UpdateAfterPrinting { get; internal set; }

        public bool Required { get; internal set; }

        public bool SharedCounter { get; internal set; }

        public TriggerMode TriggerMode { get; internal set; }
    }

    public class Counter : Variable
    {
        internal Counter()
            : base(DataSourceType.DS_COUNTER)
        {
            this.TriggerMode = TriggerMode.lppmNumbersOfPrintedLabels;
        }

        public bool IncludeInLogFile { get; internal set; }

        public bool ISO { get; internal set; }

        public bool SharedCounter { get; internal set; }

        public int BaseType { get; internal set; }

        public TriggerMode TriggerMode { get; internal set; }

        public int Increment { get; internal set; }
    }

    public class Formula : Variable
    {
        internal Formula()
            : base(DataSourceType.DS_FROM_FORMULA)
        {
            this.Expression = string.Empty;
            this.TableName = string.Empty;
            this.TriggerMode = TriggerMode.lppmNumbersOfPrintedLabels;
        }

        /// <summary>References other variables as {Name}.</summary>
        public string Expression { get; internal set; }

        public bool IncludeInLogFile { get; internal set; }

        public bool ISO { get; internal set; }

        public bool SharedCounter { get; internal set; }

        public bool CounterUse { get; internal set; }

        public int BaseType { get; internal set; }

        public string TableName { get; internal set; }

        public DatabaseType DatabaseType { get; internal set; }

        public TriggerMode TriggerMode { get; internal set; }
    }

    public class TableLookup : Variable
    {
        internal TableLookup()
            : base(DataSourceType.DS_TABLE_LOOkUP)
        {
            this.TableName = string.Empty;
            this.TriggerMode = TriggerMode.lppmNumbersOfPrintedLabels;
        }

        public bool IncludeInLogFile { get; internal set; }

        public bool ISO { get; internal set; }

        public bool SharedCounter { get; internal set; }

        public bool CounterUse { get; internal set; }

        public int BaseType { get; internal set; }

        public string TableName { get; internal set; }

        public DatabaseType DatabaseType { get; internal set; }

        public TriggerMode TriggerMode { get; internal set; }
    }

    /// <summary>A date variable.</summary>
    public class DateTime : Variable
    {
        internal DateTime()
            : base(DataSourceType.DS_DATE)
        {
            this.OffsetVariableObject = string.Empty;
            this.Format = string.Empty;
        }

        public bool IncludeInLogFile { get; internal set; }

        public string OffsetVariableObject { get; internal set; }

        public int OffsetValue { get; internal set; }

        public OffsetUnit OffsetUnit { get; internal set; }

        public string Format { get; internal set; }
    }
}
