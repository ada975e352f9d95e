/*
 * Implements ISalesforceService with an in-memory list of inbox messages. Push, logout and
 * lifecycle calls do nothing. CreateInboxMessage and AddGeneratedMessages add to the list and then
 * raise AppInboxStateChanged with a snapshot. The snapshot is sorted newest first and leaves out
 * expired messages. ClearAllInboxMessages empties the list without raising the event.
 */
using LORVINOR.Core.Salesforce;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace LORVINOR.Core.Mocks;

public class SalesforceServiceMock : ISalesforceService
{
    private readonly List<InboxMessage> inboxMessages = [];
    /// <summary>
    /// Shared by all instances, so every generated message draws from one random sequence.
    /// </summary>
    private static readonly Random Random = new();
    
    public event EventHandler<AppInboxStateChangedEventArgs>? AppInboxStateChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterPushTokenAsync(object token)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Logout()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearAllInboxMessages()
    {
        // Subscribers are not notified, so they keep the last list they were given until the next
        // create or generate call.
        inboxMessages.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateInboxMessage(DateTime startDate, string subject, string url)
    {
        // Each message gets a new GUID id and a fixed image URL. new Uri throws UriFormatException
        // when url is not a valid absolute URI, and then nothing is added.
        var newInboxMessage = new InboxMessage(
            Guid.NewGuid().ToString(),
            subject,
            string.Empty,
            startDate,
            null,
            null,
            ImageUri: new Uri("https://picsum.photos/300/200"),
            LandingPageUri: new Uri(url),
            IsRead: false,
            IsBold: true
        );

        inboxMessages.Add(newInboxMessage);
        NotifyStateChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddGeneratedMessages(int count)
    {
        // The subjects are 100 characters drawn only from this set of punctuation and whitespace,
        // which includes tab and line feed.
        const string chars = " -_+\\|/@~=*:;?<>[].\t\n'";

        static string GenerateRandomString(int length)
        {
            var stringBuilder = new StringBuilder();
            var charsLength = chars.Length;
            
            for (var i = 0; i < length; i++)
            {
                stringBuilder.Append(chars[Random.Next(charsLength)]);
            }
            
            return stringBuilder.ToString();
        }

        const string briefDescriptionLoremIpsum =
            "Dapibus facilisi class interdum augue lobortis neque rhoncus efficitur fusce justo blandit habitasse lobortis mollis a nulla magnis tincidunt. Pellentesque ultrices taciti faucibus auctor diam facilisi magnis imperdiet luctus porttitor malesuada adipiscing parturient. Bibendum aenean auctor semper penatibus est dui senectus natoque iaculis curabitur taciti convallis vel natoque venenatis nullam. Ac dictum iaculis aenean et dictum himenaeos eget. Eu convallis etiam dignissim sollicitudin enim quam dui nec commodo erat fusce cubilia turpis cubilia turpis onulla libero luctus orci.Fusce accumsan porta mi donec efficitur maecenas eu.";

        // count-- > 0 runs exactly count times. Zero or a negative count adds nothing, but the
        // event is still raised.
        while (count-- > 0)
        {
            // The start date is 0 to 364 days before today, cut to midnight.
            var startDate = DateTime.Now.Add(-TimeSpan.FromDays(Random.Next(365))).Date;

            // Each random choice is about even. The fifth argument is the start date plus 0 to 3
            // days, or today plus 0 to 364 days. The sixth is the start date plus 0 to 364 days,
            // or null.
            var newInboxMessage = new InboxMessage(
                Guid.NewGuid().ToString(),
                GenerateRandomString(100),
                FormatRandomBriefDescription(),
                startDate,
                Random.NextDouble() is < 0.5 and >0 ? startDate.AddDays(Random.Next(4)) : DateTime.Now.Date.AddDays(Random.Next(365)),
                Random.NextDouble() is < 0.5 and >0 ? startDate.AddDays(Random.Next(365)) : null,
                ImageUri: new Uri("https://picsum.photos/300/200"),
                LandingPageUri: new Uri("https://picsum.photos"),
                IsRead: false,
                IsBold: true
            );

            inboxMessages.Add(newInboxMessage);
        }

        NotifyStateChanged();

        // Uses a prefix of random length, from 0 to the text length minus 2, and turns each period
        // into a line feed, so the result may be empty.
        string FormatRandomBriefDescription() =>
            briefDescriptionLoremIpsum[..Random.Next(briefDescriptionLoremIpsum.Length - 1)].Replace('.', '\n');
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NotifyStateChanged()
    {
        // Copied to a local so the null check and the call use the same delegate.
        var handler = AppInboxStateChanged;

        if (handler != null)
        {
            // Keeps messages with no ExpiryDate or an ExpiryDate after now, newest CreatedDate
            // first.
            handler(this, new AppInboxStateChangedEventArgs(
                inboxMessages
                    .OrderByDescending(x => x.CreatedDate)
                    .Where(x => x.ExpiryDate is null || x.ExpiryDate > DateTime.Now)
                    .ToList()
            ));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Restart()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowInAppMessage()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClientInitialised()
    {
    }
}
