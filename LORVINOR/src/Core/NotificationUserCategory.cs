/*
 * Pairs a notification category name with its user actions and a category type, all fixed at
 * construction and exposed through read-only properties.
 */
using System;
using System.Collections.Generic;

namespace LORVINOR.Core
{
    public class NotificationUserCategory
    {
        readonly string _category;
        readonly List<NotificationUserAction> _actions;
        readonly NotificationCategoryType _type;

        public string Category
        {
            get { return _category; }
        }

        public List<NotificationUserAction> Actions
        {
            get { return _actions; }
        }

        public NotificationCategoryType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Type defaults to Default; the actions list is stored by reference, so later changes by
        /// the caller show through Actions.
        /// </summary>
        public NotificationUserCategory(string category, List<NotificationUserAction> actions,NotificationCategoryType type = NotificationCategoryType.Default)
        {
            _category = category;
            _actions = actions;
            _type = type;
        }
    }
}
