namespace LORVINOR.Core
{
    /// <summary>
    /// Encapsulates a notification action tap, including default.
    /// </summary>
    public class NotificationUserAction
    {
        private readonly string _id;
        private readonly string _title;
        private readonly NotificationActionType _type;
        private readonly string _icon;

        /// <summary>
        /// Title SHOULD be localized.
        /// Id MUST NOT be localized.
        /// Id is used as the id for click events & in deeplinks
        /// </summary>
        public string Id => _id;
        public string Title => _title;
        public NotificationActionType Type => _type;
        public string Icon => _icon;

        /// <summary>
        /// Used to create an instance of a notification action
        /// </summary>
        /// <param name="id">ID, do not localized</param>
        /// <param name="title">Title, should be localized</param>
        public NotificationUserAction(string id, string title, NotificationActionType type = NotificationActionType.Default, string icon = "")
        {
            _id = id;
            _title = title;
            _type = type;
            _icon = icon;
        }
    }
}
