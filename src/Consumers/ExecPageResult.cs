/*
 * Summarizes a paged run with the number of pages processed, the collected error messages and the
 * elapsed time.
 */
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Consumers
{
	public class ExecPageResult
	{
		public int PagesProcessed { get; set; }

		/// <summary>
		/// Errors starts as an empty list, so callers can add to it without a null check.
		/// </summary>
		public List<string> Errors { get; set; } = new List<string>();

		public TimeSpan ExecutionTime { get; set; }
	}
}
