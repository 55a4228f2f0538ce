/*
 * Gives static access to one shared OptionData, created lazily, and forwards option lookups by
 * name to it.
 */
namespace Common
{
	public class Options
	{
		private static OptionData optionData;
		public static OptionData PropOptionData
		{
			get
			{
				// Created on first access, so the getters never see null.
				if (optionData == null)
				{
					optionData = new OptionData();
				}
				return optionData;
			}
		}

      public static bool GetOptionBool(string name)
      {
			return PropOptionData.GetOptionBool(name);
      }

      public static byte GetOptionByte(string name)
      {
			return PropOptionData.GetOptionByte(name);
      }

      public static uint GetOptionUInt32(string name)
      {
			return PropOptionData.GetOptionUInt32(name);
      }
	}
}
