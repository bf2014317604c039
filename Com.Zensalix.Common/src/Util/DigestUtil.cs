namespace Com.Zensalix.Common.Util
{
	/// <summary>
	/// ダイジェスト用関連ネタ集
	/// </summary>
	public sealed class DigestUtil {
		/// <summary>
		/// CRC-16-CCITT 用ルーチン。生成多項式 (0x8408=x^16+x^12+x^5+1 のビット反転)
		/// </summary>
		/// <param name="data">CRC 対象バイト配列</param>
		/// <returns>独自マップ順 2 byte CRC 配列</returns>
		public static byte[] GetCRC16(byte[] data){
			// Reflected CRC with start value 0xFFFF and final inversion. Empty data gives 0xFFFF ^
			// 0xFFFF = 0, returned as {0x00, 0x00}.
			int crc = 0xFFFF ;
			for(int i = 0; i < data.Length; i++){
				crc ^= (data[i] & 0x00FF);
				for (int j = 0; j < 8; j++) {
					// Shift binds tighter than XOR, so the next line computes (crc >> 1) ^ 0x8408.
					if ((crc & 0x0001) != 0)
						crc = crc >> 1 ^ 0x8408;
					else
						crc >>= 1;
				}
			}
			byte[] ret = new byte[2];
			crc ^= 0xFFFF ;
			// Low byte first, then high byte.
			ret[0]=(byte)(crc);
			ret[1]=(byte)(crc>>8);
			return ret;
		}
	}
}
