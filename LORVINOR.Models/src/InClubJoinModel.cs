/*
 * Records when an in-club join began, stamped in UTC at construction, and whether its flow was
 * executed.
 */
using System;

namespace LORVINOR.Models
{
	public class InClubJoinModel
	{
		public DateTime JoinTime { get; set; }

		public bool JoinFlowExecuted { get; set; }

		public InClubJoinModel()
		{
			JoinTime = DateTime.UtcNow;
		}
	}
}
