namespace LORVINOR.OSDepend.Android
{
    public enum PlaybackErrorType
    {
        /// <summary>
        /// ConnectivityLost is 0, so an unset field of this type reads as ConnectivityLost.
        /// </summary>
        ConnectivityLost,
        /// <summary>
        /// this is the value when error is unknown or not in our mapping list.
        /// </summary>
        Unknown
    }
}
