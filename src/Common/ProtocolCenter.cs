using System;
using System.IO;
using System.Windows.Forms;

namespace Common
{
	/** \ingroup logbook
	 * \\brief Interface to log errors
	 *
	 * A log-Mechanism protocols all error and warning inside a protokol-container. This especially means that
	 * all created DataItems will be stored.
	 * One of the main project objectivce is to support the Quality management by showing programer which problems
	 * the software will clear and what should be cleared in the future.
	 *
	 * @ingroup logbook
	 * @{
	 * \defgroup logbookTest Test
	 * \ingroup logbook
	 * @{
	 * Study test-examples_test_LogBook for further information
	 * @}
	 */
	/// <summary>
	/// Class with all supporting methods to use logbook
	/// </summary>
	public class ProtocolCenter
	{

		/// <summary>
		/// Maximun of logfiles
		/// </summary>
		private const int OldMaxLogFiles = 50;

		public static ProtocolContainer protocolContainer = new ProtocolContainer();
		private static AppLogbook logbook = null;
		private static string logFile = "";
		private static string logFilePath ="";
		public static string LogFile {
			get {
				return logFile;
			}
			set {
				// Disposing here makes the next FILE entry open a new logbook at the new path.
				if(logbook!=null) {
					logbook.Dispose();
					logbook = null;
				}
				logFile = value;
			}
		}
		public static string LogFilePath {
			get {
				return logFilePath;
			}
			set {
				logFilePath = value;
			}
		}

		static ProtocolCenter() {
			// The default file lives in the temp folder and is named product_timestamp.
			// AutoSetLogfileName uses timestamp_product instead.
			logFile = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}_Log.csv", Application.ProductName, DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss")));
		}

		public static void Terminate() {
			// Errors while disposing at shutdown are ignored.
			try {
				if (logbook != null) {
					logbook.Dispose();
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Adds a protocol Item to the Container
		/// </summary>
		/// <param name="pi"></param>
		public static void Add(ProtocolItem pi) {
			AddLog(pi);
			// The file gets the original item, and the container gets a copy with resolved texts
			// and the same time stamp.
			protocolContainer.Add(new ProtocolItem(pi));
		}

		/// <summary>
		/// Adds a protocol Item to the Container
		/// </summary>
		/// <param name="parType"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string parTxt, string parTxtAdditional, EventHandler quitNotification) {
			// A quit notification is kept only for ERROR and WARNING items and dropped for all
			// others.
			if (parType == LogbookTypes.RaiseCategory.ERROR || parType == LogbookTypes.RaiseCategory.WARNING) {
				Add(new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional, quitNotification));
			}
			else {
				Add(new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional));
			}
		}


		/// <summary>
		/// Adds a protocol Item to the Container
		/// </summary>
		/// <param name="parType"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string parTxt) {
			Add(new ProtocolItem(parType, parLogging, null, parTxt));
		}

		/// <summary>
		/// Adds a protocol Item to the Container with additional information
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parTxt"></param>
		/// <param name="parTxtAdditional"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string parTxt, string parTxtAdditional) {
			Add(new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional));
		}


		/// <summary>
		/// Adds a protocol Item to the Container with additional information and source information
		/// </summary>
		/// <param name="parType"></param>
		/// <param name="parTxt"></param>
		/// <param name="parTxtAdditional"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, string source, string parTxt, string parTxtAdditional) {
			Add(new ProtocolItem(parType, parLogging, source, parTxt, parTxtAdditional));
		}

		/// <summary>
		/// Adds a protocol Item information to the Container
		/// </summary>
		/// <param name="parTxt"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, Exception parException) {
			// Only the exception message is logged. A null exception throws NullReferenceException
			// here.
			Add(new ProtocolItem(parType, parLogging, null, parException.Message));
		}

		/// <summary>
		/// Adds a protocol Item information to the Container
		/// </summary>
		/// <param name="parTxt"></param>
		/// <param name="parTxtAdditional"></param>
		public static void Add(LogbookTypes.RaiseCategory parType, LogbookTypes.Logging parLogging, Exception parException, string parTxtAdditional) {
			Add(new ProtocolItem(parType, parLogging, null, parException.Message, parTxtAdditional));
		}


		private static void AddLog(ProtocolItem pi){
			try{
				// Only items with the FILE flag set are written to the file. The logbook and its
				// folder are created on the first such item. Every exception is swallowed, so
				// logging never throws to the caller.
				if(pi!=null && (pi.loggingType & LogbookTypes.Logging.FILE)==LogbookTypes.Logging.FILE){
					if(logbook==null) {
						string folder = Path.GetDirectoryName(logFile);
						if(Directory.Exists(folder) == false) {
							Directory.CreateDirectory(folder);
						}
						logbook = new AppLogbook();
						logbook.Initialize(logFile);
					}
					if(pi.textAdditional!=null && pi.textAdditional.Length>0) {
						logbook.Log(pi.source, pi.text + " - " + pi.textAdditional, pi.timeStamp, pi.protocolType, LogbookTypes.Logging.FILE);
					}else{
						logbook.Log(pi.source, pi.text, pi.timeStamp, pi.protocolType, LogbookTypes.Logging.FILE);
					}
				}
			}catch{ 
			}
		}

		public static void AutoSetLogfileName() {
			String PathMyDocumentsSYROVIO = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SYROVIO");
			String PathMyDocumentsSYROVIOApp = Path.Combine(PathMyDocumentsSYROVIO, Application.ProductName);
			String PathMyDocumentsSYROVIOAppLog = PathMyDocumentsSYROVIOApp + Path.DirectorySeparatorChar + "Log";

			// first we need to take care that not too many ols logfiles are used
			Common.LogUtil.OldLogFileAdmin(PathMyDocumentsSYROVIOAppLog, "Old", OldMaxLogFiles);

			// Only the application folder is created here. The Log subfolder is created by AddLog
			// on the first file entry.
			if (!Directory.Exists(PathMyDocumentsSYROVIOApp)) {
				Directory.CreateDirectory(PathMyDocumentsSYROVIOApp);
			}

			LogFilePath = PathMyDocumentsSYROVIOAppLog;
			LogFile = Path.Combine(PathMyDocumentsSYROVIOAppLog, String.Format("{0}_{1}_Log.csv", DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss"), Application.ProductName));

			String InfoText = "Starting " + Application.ProductName + " v" + Common.Version.GetProgVersion(true, true); 
			
			// Being the first FILE entry, this creates the new log file.
			ProtocolCenter.Add(Common.LogbookTypes.RaiseCategory.INFO, Common.LogbookTypes.Logging.FILE, InfoText);
		}
	}
}
