/*
 * Holds one relay status byte, which starts at zero.
 */
namespace LorleDex
{
	public class MVCInfo {
		public byte RelayStatus;

		public MVCInfo() {
			RelayStatus = 0;
		}
	}

}
