/*
 * Runs the ngen tool found on PATH against one assembly, throwing on failure and echoing its
 * output on success.
 */
namespace Com.Zensalix.Windows.Util
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// 実行環境に関するユーティリティ
	/// </summary>
	public sealed class EnvironmentUtil
		{
		/// <summary>
		/// Private, so the class cannot be created from outside.
		/// </summary>
		private EnvironmentUtil(){}
		/// <summary>
		/// PATH 上の ngen でアセンブリのネイティブイメージを作成または削除する。
		/// </summary>
		/// <param name="path">アセンブリのパス</param>
		/// <param name="isInstall">true なら install、false なら uninstall</param>
		public static void Ngen(string path, bool isInstall) {
			ProcessStartInfo info = new ProcessStartInfo("ngen", (isInstall ? "install" : "uninstall") + " \"" + path + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			using(Process p = Process.Start(info)) {
				// Standard output is read in full before standard error, so the combined text
				// lists them in that order; both are read before WaitForExit.
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				// A non-zero exit code throws with the collected output; only success writes it to
				// the console.
				if(p.ExitCode != 0)
					throw new InvalidOperationException("ngen failed (" + p.ExitCode + "): " + output);
				Console.Write(output);
				}
			}
		}
	}
