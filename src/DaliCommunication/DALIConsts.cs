namespace DaliCommunication
{
    public class DALIConsts
    {
        // this is needed because DALI addresses, scenes and groups are controlling the devices through these integers
        public const byte MinAddress = 0;
        public const byte MaxAddress = 63;
        /// <summary>
        /// Keep NumberAddresses equal to MaxAddress minus MinAddress plus one. The scene and group
        /// counts follow the same rule.
        /// </summary>
        public const byte NumberAddresses = 64;

        public const byte MinScene = 0;
        public const byte MaxScene = 15;
        public const byte NumberScenes = 16;

        public const byte MinGroup = 0;
        public const byte MaxGroup = 15;
        public const byte NumberGroups = 16;

        public const byte MASK = 255;

        public const byte MaxLevel254 = 254;
    }

}
