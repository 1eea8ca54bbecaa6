// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.ResultException): a failed Result thrown by Result.Assert().
using System;

namespace Welririx.Core
{
	public class ResultException : Exception
	{
		public ResultException(Result result) : base(result.Description, result.Exception)
		{
			this.Result = result;
		}

		public Result Result { get; private set; }
	}
}
