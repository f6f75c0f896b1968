/*
 * A plain holder carrying a single message string.
 */
using UnityEngine;
using Core.Model;

namespace Core.UI
{
		public class CellData
		{
				public string Message;

				public CellData ()
				{

				}
		}

}
