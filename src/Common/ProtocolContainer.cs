namespace Common
{
	/** \ingroup logbook
	 * \brief The container.
	 * @ingroup logbook
	 * @{
	 */
	/// <summary>
	/// The container which includes all protocol entries during the application is started.
	/// </summary>
	public class ProtocolContainer : Element
	{

		public ProtocolContainer() {
			xmlName = "ProtocolContainer";
			name = "ProtocolContainer";

			this.isClearable = true;
		}


		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
			if (deep <= deepMax && deep > 0) {
				base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
			}
			// Item columns are added one level deeper than the container's own descriptors.
			if (deep > 1 && deep - 1 <= deepMax) {
				ProtocolItem.InitClass();
				list.AddList(ProtocolItem.dataItemList);
			}
		}

		/// <summary>
		/// Standard interface for values of this element
		/// </summary>
		public override string ToString() {
			if (Count == 0) {
				return "No protocol items";

			} else {
				return "Protocol count: " + Count;
			}
		}

		/// <summary>
		/// Only "ProtocolItem" elements are created and added while reading. Any other name returns
		/// null and nothing is added.
		/// </summary>
		public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid) {
			Element el = null;
			if (xmlName == "ProtocolItem") {
				el = new ProtocolItem();
			}
			if (el != null) {
				Add(el);
			}
			return el;
		}

	}
	///@}
}
