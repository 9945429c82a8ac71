/*
 * Holds no state or behavior, only an empty public constructor.
 */
using SoldeTro;

namespace PelleNia
{
	public class AlertRSS
	{
		public AlertRSS()
		{
		}
	}
}
