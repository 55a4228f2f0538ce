using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common
{
	/** \defgroup progress Progress object
	 * \ingroup commonDataStruct
	 *
	 * \brief A Progress-object is able to give feedback of process-steps with graphical visualisation.
	 *
	 * Programmers can implement process steps in methods. Each method has the disadvantage defined return values.
	 * Common way to get more error infomations is to add more parameters to it. That means cross software references.
	 * Thus it is very difficult to:
	 * - display the content of a method in GUI (request parameter)
	 * - test it with fixed parameters
	 * - display/show return values graphically
	 * - let the gui to continue or stop the method
	 * In addition the errors of every object method should be mapped into logbook-object (Common.ProtocolItem).
	 *
	 * The Progress-object is implemented as an event class (Class Common.Progress). Thus, the presentation of its data
	 * are seperated into the Process- and the GUI-Process context.
	 * The Progress-object provides informations about the progress (in %) and whole process steps and its steps within a
	 * process chain.
	 * Programmer may show these information by using visualisation objects.
	 *
	 * With UpdateProgress the application can set the overall process progress in %.
	 * With Finished the Progress-object visualize a 100% progress.
	 *
	 * Style1:
	 * SetSize(1) //Use just one channel
	 * Start()
	 * SetStepCount with the number of steps (Attention Number should be > than 1).
	 * Every call of SetStep will update The Progress-position.
	 * Finished() should work in every case to stop the Progress even if the application situation does not other instruction.
	 *
	 * With Finished the Progress-object visualize a 100% progress.
	 * Finished() Will set the step in every channel to stepCount, and the progress to 100%.
	 *
	 *
	 * \defgroup progresstest Test
	 * \ingroup progress
	 *
	 * In the test-study are different Progress implementations:
	 * - test_Progress_Console (\ref examples_test_Progress_Console)
	 * - test_Progress_Win (\ref examples_test_Progress_Win)
	 * @{
	 */
	/**
	 * \ingroup progress
	 *
	 * \brief The Progress Datatype displays the progress within a process.
	 *
	 * Each process can open a Progress object to give feedback about the process progress.
	 * Exactly one Progress-data type is held by classes, which take complete responsibility for any interface
	 * actions done by their methods.
	 *
	 * Progress data type supports the following methods
	 * - start a new progress where process steps can be visualized
	 * - increase the step count if more steps are needed than a previous SetStepCount defined
	 * - set a step within a progress graph if the Progress object has a step number defined (SetStepCount())
	 * - stop the progress object and set progress to 100%
	 * - register events to the Progress object that allows to terminate the surrounding process
	 *
	 * Example communcation process with Progress, which 50 Segments are defining
	 * \code
	 * void LongtimeProcess(Common.Progress progress) {
	 *   progress.SetSize(1) // Set Progress to one channel (more channels allow to set a list of progress)
	 *   progress.SetStepCount(0, 50) // Set to 50 steps in the channel 0
	 *   SendMessage1()  // Long time process step
	 *   progress.SetStep(0, 10) // shows 20 % progress
	 *   SendMessage2()  // Long time process step
	 *   progress.SetStep(0, 20) // shows 40 % progress
	 *   SendMessage3()  // Long time process step
	 *   progress.Finished() // set process to 100%
	 * }
	 * \endcode
	 */
	public class Progress : ElementDataItems
	{ 
		/// <summary>Number of progress channels</summary>
		/// <remarks>
		/// The Progress can have more than one step counter. This is usefull for processes which contains a process chain.
		/// </remarks>
		public ValidByte size;

		public List<ProgressChannel> progressChannel = new List<ProgressChannel>();

		/// <summary>Current progress in %</summary>
		public ValidByte progressValue;

		/// <summary>Current ProgressBar style  </summary>
		public ValidByte progressStyle;
		public ValidByte progressStylePreselect = new ValidByte();


		/// <summary>Handler which is called if the process should be cancelled</summary>
		public CancelProgressEventHandler cancelProgressEventHandler = null;


		/// <summary>Can be used to wait till a action is finished or timedOut  </summary>
		public System.Threading.Timer timeOutTimer = null;


		/// <summary>
		/// Shared by all instances and built once; its names must match the ValidByte fields
		/// registered in Initialize.
		/// </summary>
		static DataItemDiscriptorList dataItemList = null;

		private event CancelProgressEventHandler onCancelProgress;
		public event CancelProgressEventHandler OnCancelProgress {
			add {
				onCancelProgress += value;
			}
			remove {
				onCancelProgress -= value;
			}
		}

		public byte Size {
			get { return this.size.Wert; }
			set { this.SetSize(value); }
		}

		/// <summary>
		/// Conclude if a cancel functionality is installed 
		/// </summary>
		public bool ExistCancelFuntion {
			get {
				// Either the single handler field or an event subscriber counts as a cancel
				// function.
				if (this.cancelProgressEventHandler != null || onCancelProgress != null) {
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Dataitem-List of this object
		/// </summary>
		public static void InitClass() {
			if (dataItemList == null) {
				dataItemList = new DataItemDiscriptorList();

				dataItemList.list.Add(new DataItemDiscriptor("size"));
				dataItemList.list.Add(new DataItemDiscriptor("progressValue"));
				dataItemList.list.Add(new DataItemDiscriptor("progressStyle"));

			}
		}

		private void Initialize(double initialValue) {
			if (Progress.dataItemList == null) {
				Progress.InitClass();
			}
			
			this.xmlName = "Progress";
			this.name = "Progress";

			this.size = new ValidByte(Progress.dataItemList.GetDataItemByName("size"), this);
			this.size.ValidWert = 1;
			this.dataItems.Add(this.size);

			this.progressValue = new ValidByte(Progress.dataItemList.GetDataItemByName("progressValue"), this);
			this.UpdateProgress(initialValue);
			this.dataItems.Add(this.progressValue);

			this.progressStyle = new ValidByte(Progress.dataItemList.GetDataItemByName("progressStyle"), this);
			this.progressStyle.ValidWert = 0;
			this.dataItems.Add(this.progressStyle);

			this.progressChannel = new List<ProgressChannel>();
			this.SetSize(1);
		}


		/// <summary>
		/// Constructor with inital settings of progress.
		/// Beware: the information should be stored in progress-object 
		/// </summary>
		public Progress() {
			// The object starts at 100%, so a new Progress is free.
			Initialize(100);
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
			if (deep <= deepMax && deep > 0) {
				list.AddList(Progress.dataItemList);
			}

			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}


		/// <summary>
		/// Values of 100 or more are clamped to 100 and dispose any pending timeout timer, ignoring
		/// errors while disposing. Fractions are truncated by the byte cast, so 66.67 is stored as
		/// 66.
		/// </summary>
		public virtual void UpdateProgress(double prozent) {
			if (prozent >= 100) {
				// Alte timeOut-Routine löschen
				if (timeOutTimer != null) {
					try {
						timeOutTimer.Dispose();
					}
					catch { 
					}
					timeOutTimer = null;
				}
				prozent = 100;
			}
			progressValue.ValidWert = (byte)prozent;
		}

		private void UpdateProgress() {
			uint stepSum = 0;
			uint stepCountSum = 0;

			// Only the first size.Wert channels are counted; SetSize keeps that value equal to the
			// list length.
			for (int i = 0; i < size.Wert; i++) {
				stepSum += progressChannel[i].step;
				stepCountSum += progressChannel[i].stepCount;
			}
			if (stepCountSum != 0) {
				// All channels are summed before dividing, so a channel weighs in by its step
				// count. For example, channels at 3/10 and 1/5 give 4 * 100 / 15 = 26.67, which is
				// shown as 26%.
				UpdateProgress(((double)stepSum * 100) / stepCountSum);
			} else {
				// With no steps defined in any channel, the progress counts as finished (100%),
				// and IsFree returns true.
				UpdateProgress(100);
			}
		}

		/// <summary>
		/// Calls the method if the object defines a handler.
		/// </summary>
		public virtual void CancelAction() {
			bool methodeAktiv = false;
			
			if (this.cancelProgressEventHandler != null) {
				this.cancelProgressEventHandler(false);
				methodeAktiv = true;
			}

			if (onCancelProgress != null) {
				onCancelProgress(false);
				methodeAktiv = true;			
			}

			// Check whether a cancelEventHandler is installed and start timer if true
			if (methodeAktiv == true && this.timeOutTimer == null) {
				// es ist eine methode aktiviert
				// TimeOutTimer starten
				this.timeOutTimer = new System.Threading.Timer(new System.Threading.TimerCallback(TimeOutAction), null, 1000, System.Threading.Timeout.Infinite);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. It forces 100% and calls every cancel handler a second
		/// time with false.
		/// </summary>
		public void TimeOutAction(object state) {
			this.timeOutTimer.Dispose();
			this.timeOutTimer = null;
			UpdateProgress(100);

			if (this.cancelProgressEventHandler != null) {
				this.cancelProgressEventHandler(false);
			}
			if (onCancelProgress != null) {
				onCancelProgress(false);
			}

		}

		/// <summary>
		/// Changes the number of channels
		/// </summary>
		/// <param name="parSize"></param>
		public void SetSize(byte parSize) {
			// A size of zero and an unchanged size are ignored. Shrinking removes channels from
			// the end of the list.
			if (this.progressChannel.Count != parSize && parSize > 0) {

				if (this.progressChannel.Count < parSize) {
					for (byte i = (byte)progressChannel.Count; i < parSize; i++) {
						progressChannel.Add(new ProgressChannel());
					}
				}
				else {
					for (byte i = (byte)progressChannel.Count; i > parSize; i--) {
						progressChannel.RemoveAt(i - 1);
					}
				}
				this.size.ValidWert = parSize;
			}
		}

		/// <summary>
		/// Reset all channels to 0-0
		/// </summary>
		public void Clear() {
			// All counts become zero, so the progress reads 100% and the object counts as free.
			for (byte i = 0; i < this.size.Wert; i++) {
				this.progressChannel[i].stepCount = 0;
				this.progressChannel[i].step = 0;
			}
			this.UpdateProgress(100);
		}

		/// <summary>
		/// Adds a new channel at the end of the channel list.
		/// </summary>
		/// <param name="parStepCount">Number of Steps that this channel should reach</param>
		/// <returns> integer=-1 no free channel; integer>=0 channel</returns>
		public int AddChannel(uint parStepCount) {
			// size is a byte, so 255 channels is the limit. The new channel's index is the old
			// size.
			if (this.size.Wert < 255) {
				byte id = this.size.Wert;
				this.SetSize((byte)(id + 1));
				this.SetStepCount(id, parStepCount);
				return id;
			} else {
				return -1;
			}
		}

		/// <summary>
		/// Shows a new number of steps. One step is 0%
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="stepCount"></param>
		public void SetStepCount(byte channel, uint stepCount) {
			if (channel < this.size.Wert) {
				
				// Progress is not recomputed here. It stays at 100 until the next SetStep or
				// AddStepCount in any channel.
				if (this.progressValue.Wert != 100) {
					this.UpdateProgress(100);
				}
				this.progressChannel[channel].stepCount = stepCount;
				this.progressChannel[channel].step = 0;
			}
		}

		/// <summary>
		/// Adds steps to the number of steps in a channel
		/// </summary>
		/// <param name="parChannel"></param>
		/// <param name="additionalStepCount"></param>
		public void AddStepCount(byte parChannel, uint additionalStepCount) {
			if (parChannel < this.size.Wert) {
				this.progressChannel[parChannel].stepCount += additionalStepCount;
				this.UpdateProgress();
			}
		}


		/// <summary>
		/// change step in the channel segment to the newone.  Everycall will update the progress
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="step"></param>
		public void SetStep(byte channel, uint step) {
			if (channel < this.size.Wert) {
				// check wheter  step is defined inside the channels
				if (step <= this.progressChannel[channel].stepCount) {
					this.progressChannel[channel].step = step;
				} else {
					this.progressChannel[channel].step = this.progressChannel[channel].stepCount;
				}

				// The test uses the requested step, not the clamped one. Style 1 is chosen only if
				// no channel has more than one step; a valid preselect always overrides this
				// choice.
				if (step == 0) {
					// a new block is started. progress has to be reset
					if (!this.progressStylePreselect.Valid) {
						byte style = 1;
						for (byte i = 0; i < this.size.Wert; i++) {
							if (this.progressChannel[i].stepCount > 1) {
								style = 0;
								break;
							}
						}
						this.progressStyle.ValidWert = style;
					}
					else {
						this.progressStyle.ValidWert = this.progressStylePreselect.Wert;
					}
				}
				this.UpdateProgress();
			}
		}

		/// <summary>
		/// RegisterController a function which should be excuted if somebody want to break the process
		/// </summary>
		/// <param name="cancelProgressEventHandler"></param>
		public void SetCancelEventHandler(CancelProgressEventHandler cancelProgressEventHandler) {
			this.cancelProgressEventHandler = cancelProgressEventHandler;
		}

		/// <summary>
		/// Deletes the cancelProgressEventHandler
		/// </summary>
		public void ClearCancelEventHandler() {
			this.cancelProgressEventHandler = null;
		}

		/// <summary>
		/// Resets the channel
		/// </summary>
		public void Start() {
			if (this.size.Wert == 0) {
				return;
			}
			for (byte i = 0; i < this.size.Wert; i++) {
				this.progressChannel[i].step = 0;
			}
			// Steps are reset directly. The SetStep call on the last channel then picks the style
			// and recomputes the progress once.
			SetStep((byte)(this.size.Wert - 1), 0);
		}

		/// <summary>
		/// Resets the channel
		/// </summary>
		public void Start(CancelProgressEventHandler cancelProgressEventHandler) {
			if (this.size.Wert == 0) {
				return;
			}
			this.cancelProgressEventHandler = cancelProgressEventHandler;


			for (byte i = 0; i < this.size.Wert; i++) {
				this.progressChannel[i].step = 0;
			}
			SetStep((byte)(this.size.Wert - 1), 0);
		}

		/// <summary>
		/// Sets for the segment in channel the next progress step
		/// </summary>
		/// <param name="channel"></param>
		public void SetStepNext(byte channel) {
			// Does nothing once the channel has reached its step count.
			if (channel < this.size.Wert && this.progressChannel[channel].step < this.progressChannel[channel].stepCount) {
				this.SetStep(channel, this.progressChannel[channel].step + 1);
			}
		}

		/// <summary>
		/// Sets for the segment in parChannel the finish progress state
		/// (which sets the actual count to the maximum
		/// </summary>
		/// <param name="channel"></param>
		public void SetStepFinished(byte channel) {
			if (channel < this.size.Wert) {
				this.SetStep(channel, this.progressChannel[channel].stepCount);
			}
		}

		/// <summary>
		/// Sets every channel to its last step, so the progress shows 100%
		/// </summary>
		public void Finished() {
			if (this.size.Wert == 0) {
				return;
			}
			// All channels except the last are set directly. SetStep on the last one recomputes
			// the total, which gives 100%.
			for (byte i = 0; i < this.size.Wert - 1; i++) {
				this.progressChannel[i].step = this.progressChannel[i].stepCount;
			}
			SetStep((byte)(this.size.Wert - 1), progressChannel[size.Wert - 1].stepCount);
		}

		/// <summary>
		/// A progress value of 100 is treated as "no action running".
		/// </summary>
		public bool IsFree() {
			if (this.progressValue.Wert == 100) {
				return true;
			} else {
				return false;
			}
		}

		public bool ActionStart(CancelProgressEventHandler cancelProgressEventHandler) {
			if (this.IsFree()) {
				this.SetSize(1);
				// A single channel with one step. Start then sets step 0, so the progress reads 0%
				// and IsFree stays false until ActionFinish.
				this.SetStepCount(0, 1);
				this.Start(cancelProgressEventHandler);
				return true;
			}
			return false;
		}
		public void ActionFinish() {
			this.Finished();
		}

		public override string ToString() {
			System.Text.StringBuilder res = new System.Text.StringBuilder();

			res.Append(this.progressValue.ToString());
			res.Append(" (");
			// Each channel is written as stepCount/step, the reverse of ProgressChannel.ToString.
			for (byte i = 0; i < this.size.Wert; i++) {
				if (i > 0) {
					res.Append(", ");
				}
				res.Append(this.progressChannel[i].stepCount.ToString());
				res.Append("/");
				res.Append(this.progressChannel[i].step.ToString());
			}
			res.Append(")");
			return res.ToString();
		}

		/// <summary>
		/// Storage-class for individual process-Channels
		/// </summary>
		public class ProgressChannel
		{
			/// <summary>maximum process steps</summary>
			public uint stepCount = 0;
			/// <summary>Current position</summary>
			public uint step = 0;


			public override string ToString() {
				return this.step.ToString() + "/" + this.stepCount.ToString();
			}
		}
	}
	///@}

}
