namespace Common
{
	/// <summary>
	/// Option key strings passed to Options.GetOptionBool, GetOptionByte and GetOptionUInt32. The
	/// string value, not the constant name, is what reaches OptionData, so editing a value changes
	/// which option is looked up. Values differ in case (HighByteSensitive16Bit starts upper case),
	/// so keep each string exactly as written.
	/// </summary>
	public class OptionID
	{
		#region Parameter
 
		/// <summary>
		/// Boolean-Wert gibt an, ob Methoden-Aufrufe an die Hardware aktiv (true) sind.
		/// Hauptsģchlich wird in den Methoden (z.b. SendSetLevel ...) Methode aufgerufen
		/// sofern die  entsprechende Fehlermeldung ...IsAllow (SendCommandsError.SetLevelIsAllow).
		/// 
		/// </summary>
		public const string SendCommandsAllowed = "sendCommandsAllowed";

		/// <summary>
		/// Boolean-Wert gibt an, ob Methoden-Aufrufe an die Hardware aktiv (true) sind,
		/// die Daten anderern.
		/// Dies sind Methoden zum ?ndern des Konfigurationspeichers (z.B. SendWriteMemoryLocation).
		/// 
		/// </summary>
		public const string SendConfigurationCommandsAllowed = "sendConfigurationCommandsAllowed";

		/// <summary>
		/// Boolean-Wert wird im  Burn.Flashdatafile genutzt und ist unbedingt notwendig!
		/// (ab der Version 3.6 ist dies aber nicht mehr notwendig - weil aus der ecgfile -Datei genutzt wird.)
		/// Hinweis: Schaut man in die Burn.Flash.Flashdata.cs Datei, steht dort bei den allgemeinen Daten
		///          der Parameter clone als Boolean-Wert: Dieser muss hier true sein.
		///          Dieser Parameter bedeutet: Ursprung der Daten ist eine Default_Config bzw. Default_Application.
		/// Info: In der Burn.Flash.Flashdata.cs wird die Klasse ECGConfigClone aufgebaut.
		///       Der Versions-Parameter unterscheidet, ob die Prog**.*.** - Dateien f?r die Versionen ab 3.6
		///       oder f?r die alte Versionen genutzt wird.
		///       
		/// </summary>
		public const string MemoryBankConfigClone = "memoryBankConfigClone";
		/// <summary>
		/// Boolean-Wert bestimmt, ob die Methoden aktiv f?r die PlugPlay-Messages genutzt werden (Default=true) 
		/// oder f?r alle Addressen ohne PlugPlay und dadurch  kann auch an eine "fremde" Betriebsstation gesendet werden.
		/// </summary>
		public const string BroadcastDevice = "broadcastDevice";
		/// <summary>
		/// Boolean-Wert ?ndert das Verhalten (Flag f?r Testzwecke)
		/// !!! Soll e.B. in ein Betriebssystems-Verhalten eingebaut werden. 
		/// Beschreibung:: simulate the Device Behavior (only Testing!!) config instead of error !!!
		/// </summary>
		public const string SimulateBehavior = "simulateBehavior";

		/// <summary>
		/// Boolean-Wert der die Analyse des Status-Bytes bestimmt.
		/// </summary>
		public const string AnalyseStatusByte = "analyseStatusByte";

		/// <summary>
		/// High-Byte ist f?r 16Bit wichtig.
		/// soll High oder Low-Byte als Datenformat kommen.
		/// true bedeutet: HighByte ist das f?hrende Byte
		/// false bedeutet: LowByte ist das f?hrende Byte
		/// </summary>
		public const string HighByteSensitive16Bit = "HighByteSensitive16Bit";

		/// <summary>
		///  muss f?r das ECG-Device auf true sein.
		/// false bedeutet: f?r alle anderen (also die alten) muss das auf false sein,
		///                 Beachte, dass der Wert eigentlich gar nicht in die Messages mit reinsoll.
		/// </summary>
		public const string StartWithOne = "startWithOne";

		/// <summary>
		/// Calculationsmode f?r Periodendauer -->Berechnung mit 60Hz bzw. ohne 60Hz
		/// true bedeutet: Berechnung mit 60Hz
		/// false bedeutet: Berechnung ohne 60Hz
		/// </summary>
		public const string CalculateWith60Hz = "calculateWith60Hz";
		// Existiert ein Channel mit dem PlugPlay EType0x01
		// true bedeutet: Dieser Type0x01 soll aus der Liste gefiltert werden
		// false bedeutet: Alle aus der Liste sollen gescanned werden
		public const string DeleteChannelWithoutPlugPlayType = "deleteChannelWithoutPlugPlayType";

		/// <summary>
		/// Automatische Titelfunktion wird aktiviert bzw. deaktiviert
		/// </summary>
		public const string GenerateAutoTitel = "generateAutoTitel";

		/// <summary>
		/// Vorhandensein eines Btoools (BtoolLAN oder BtoolUSB) bestimmt,
		/// welcher Kommunikationskanal genutzt wird
		/// </summary>
		public const string UseLan = "useLan";
      
		/// <summary>
		/// b=true man verwendet das Protokoll (ist der ?bliche Fall)
		/// b=false es wird ein Hacken benutzt, bei der man auf das Protokoll des NF32771 verzichtete
		/// um so auf ?ltere Hardware mit vielen Parametern zugreifen zu k?nnen
		/// ace pulse f?r instabus... war hier im Einsatz
		/// </summary>
		public const string UseProtocol = "useProtocol";
		/// <summary>
		/// Option key. Its type and meaning are set where it is read.
		/// </summary>
		public const string AutoResetReplayAnalyse = "autoResetReplayAnalyse";

		/// <summary>
		/// Option key. Its type and meaning are set where it is read.
		/// </summary>
		public const string DisableApplicationAutoConnection = "disableApplicationAutoConnection";

		/// <summary>
		/// schreibt den Konfigurationsbereich ?ber den Speicherpuffer, dies ist von der Hardware
		/// nicht gew?nscht, aber bei unserm ger?tet ist dies so am besten, damit auch diese ohne
		/// neuprogrammierung mit der toolsbox klar kommen
		/// kann man aber auch immer anschalten
		/// </summary>
      public const string WriteDataBuffered = "writeDataBuffered";      

		/// <summary>
		/// wichtig f?r die Toolsbox uns unsere Ger?te um auch alle EACT im Bus anzeigen zu k?nnen
		/// </summary>
		public const string DontScanPlugPlayTypeZero = "dontScanPlugPlayTypeZero";

		/// <summary>
		/// nutzt Prozentdarstellung (==false): 0..100%, (==true): 0..FFh
		/// (standardm??ig 0..100%)
		/// </summary>
		public const string ShowLevelPercent = "showLevelPercent";

		// wird von der physLevelMin f?r die Darstellung von Rechtecksignalen ben?tigt
      public const string DefaultLevelPhysMin = "defaultLevelPhysMin";

		/// <summary>
		/// zeigt die Sensiblit?t f?r die Toolbox ?ber diesen Parameter an
		/// </summary>
		public const string ByteControlLevelShow = "byteControlLevelShow";

		/// <summary>
		/// weil wir im passiven Offlinemodus nicht genau wissen, was f?r ein Device wir machen
		/// k?nnen wir f?r manche Anzeigen nicht automatisch die ChannelPortSize aus des Configuration
		/// ermitteln
		/// deshalb parametrisiert man sich diese am besten (Wert 0 und 1)
		/// </summary>
      public const string OfflineConfigurationPortSize = "offlineConfigurationPortSize";

		/// <summary>
		/// intern f?r View-Mode und !Developper Mode genutzt
		/// </summary>
		public const string UserAccessRight = "userAccessRight";

		/// <summary>
		/// gibt den anteiligen Lichtwert an
		/// kann von 0 bis 100 gehen
		/// bei 100 blinkt das Programm, sobald was los ist am Bus
		/// </summary>
		public const string BackgroundLight = "backgroundLight";

		/// <summary>
		/// Aktuell nicht genutzt; damit k?nnen Anzeigefenster von der Oberfl?che entfernt werden
		/// Parameter wird f?r die Baustelle nicht benutzt,
		/// weil wird hier nur ein TabPage-Objekt haben.
		/// Sollten in einem ContainerControl-Objekt mehrere derartige Controls vorhanden sein,
		/// k?nnte dieser Parameter dazu dienen, dass nur der gekennzeichnete Container benutzt wird.
		/// </summary>
		public const string ShowOnlyEditDevies = "showOnlyEditDevies";

		/// <summary>
		/// muss von einem Entwickler aktiviert werden, dann hilft dass bei der Fehlereingrenzung um
		/// einen Meidaenplayer realisieren zu k?nnen
		/// </summary>
		public const string BlinkBackground = "blinkBackground";

		#endregion
	}
}
