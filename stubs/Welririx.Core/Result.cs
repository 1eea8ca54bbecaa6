// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Result): the outcome of an operation,
// one entry or an aggregate of entries; it has failed when any entry is ErrorDisplay or worse.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Logging;

namespace Welririx.Core
{
	public class Result
	{
		public const long NoDataFoundCode = 100L;
		public const long ChildCreatedCode = 30L;

		private readonly List<Result> _entries = new List<Result>();

		private Result()
		{
		}

		public Result(long code, ResultSeverity severity, string description) : this(null, code, severity, description, null) { }
		public Result(long code, ResultSeverity severity, string description, Exception e) : this(null, code, severity, description, e) { }
		public Result(long code, ResultSeverity severity, Exception e) : this(null, code, severity, e.Message, e) { }
		public Result(object source, long code, ResultSeverity severity, string description) : this(source, code, severity, description, null) { }

		public Result(object source, long code, ResultSeverity severity, string description, Exception e)
		{
			Source = source;
			EntryCode = code;
			Severity = severity;
			EntryDescription = description ?? (e != null ? e.Message : "");
			Exception = e;
			_entries.Add(this);
		}

		public static Result Success
		{
			get { return new Result(); }
		}

		public static Result NoDataFound(string description)
		{
			return new Result(NoDataFoundCode, ResultSeverity.Warning, description);
		}

		public object Source { get; private set; }
		public ResultSeverity Severity { get; private set; }
		public Exception Exception { get; private set; }
		private long EntryCode { get; set; }
		private string EntryDescription { get; set; }

		public bool IsSuccess
		{
			get { return _entries.All(e => e.Severity < ResultSeverity.ErrorDisplay); }
		}

		public bool HasFailed
		{
			get { return !IsSuccess; }
		}

		public bool IsNoDataFound
		{
			get { return _entries.Any(e => e.EntryCode == NoDataFoundCode); }
		}

		public long Code
		{
			get
			{
				Result first = _entries.FirstOrDefault(e => e.Severity >= ResultSeverity.ErrorDisplay) ?? _entries.FirstOrDefault();
				return first == null ? 0L : first.EntryCode;
			}
		}

		public string Description
		{
			get { return string.Join("; ", _entries.Select(e => e.EntryDescription).Where(d => !string.IsNullOrEmpty(d))); }
		}

		public int Count
		{
			get { return _entries.Count; }
		}

		public Result this[int index]
		{
			get { return index < _entries.Count ? _entries[index] : this; }
		}

		public Result Add(Result other)
		{
			Result sum = new Result();
			sum._entries.AddRange(_entries);
			if (other != null)
				sum._entries.AddRange(other._entries);
			return sum;
		}

		public void Assert()
		{
			if (HasFailed)
				throw new ResultException(this);
		}

		public static Result operator +(Result a, Result b)
		{
			return (a ?? Success).Add(b);
		}

		public static LogLevel GetLevel(ResultSeverity severity)
		{
			switch (severity)
			{
				case ResultSeverity.Success:
				case ResultSeverity.Information:
					return LogLevel.Info;
				case ResultSeverity.Warning:
					return LogLevel.Warn;
				case ResultSeverity.ErrorDisplay:
				case ResultSeverity.Error:
				case ResultSeverity.Major:
					return LogLevel.Error;
				default:
					return LogLevel.Fatal;
			}
		}

		public override string ToString()
		{
			return Code + ": " + Description;
		}
	}
}
