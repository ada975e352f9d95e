/*
 * Marks upgrade-flow failures; the handler builds one only to assert and track it, never to throw
 * it.
 */
using System;

namespace LORVINOR.Forms.Upgrade
{
    public class MembershipUpgradeException : Exception
    {
        public MembershipUpgradeException(string message) : base(message)
        {
        }
    }
}
