using System;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    public class LegacyServices : ILegacyServices
    {
        /// <summary>
        /// Every failure path returns the same placeholder text. A code with no match in Data
        /// yields an empty string, not the placeholder.
        /// </summary>
        public string GetFinePrintForCode(GALDALINServicesResponse<BffSingleOffer> offer, string code)
        {
            var drupalService = new DrupalService();

            // A new DrupalService is created and the payload fetched on every call; nothing is
            // cached.
            var finePrintJson = drupalService.GetFinePrintPayload(AppConfiguration.Current.Get(x => x.Settings.LegacyServiceFinePrintUrl));

            string finePrint = string.Empty;

            if (finePrintJson == null || code == null)
            {
                // Placeholder text until we get the service working
                finePrint = "See club for more details.";
            }
            else
            {
                // Don't stop on missing member as json doesn't always contain all of the values
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore
                };

                try
                {
                    // Deserialize the message into objects
                    var finePrintItems = JsonConvert.DeserializeObject<DrupalServiceRootDTO>(finePrintJson, settings);

                    // A null Data or Attributes throws here and falls through to the catch, giving
                    // the placeholder.
                    for (int i = 0; i < finePrintItems.Data.Length; i++)
                    {
                        // See if the OfferCode matches the one we got from the offer
                        if (finePrintItems.Data[i].Attributes.OfferCode == code)
                        {
                            // Yes, so we can bring back the fine print
                            finePrint = finePrintItems.Data[i].Attributes.FieldTermContent.Value;
                            break;
                        }
                    }

                    // Start replacing any of the some fine print parameters
                    // NOTE: We are assuming the need to replace only yearly fee, anuual biling month, and durationInMonths
                    if (finePrint.Contains("%YEARLYFEE") || finePrint.Contains("%ANNUALBILLINGMONTH") || finePrint.Contains("%COMMITMENTSENTENCE"))
                    {
                        // Set the durationInMonths
                        var durationInMonths = offer?.Result?.Details?.DurationInMonths;

                        // Set the annualBillingMonth
                        var firstMonthlyBillingDate = offer?.Result?.Details?.FirstMonthlyBillingDate.HasValue;
                        // Becomes the short month name for the current culture, e.g. "Mar" for a
                        // March date, or null when there is no billing date.
                        var annualBillingMonth = (firstMonthlyBillingDate.HasValue && firstMonthlyBillingDate.Value == true) ? offer?.Result?.Details?.FirstMonthlyBillingDate?.ToString("MMM") : null;

                        // Set the yearlyAmount
                        var yearlyAmount = offer?.Result?.Fees?.Standard?.Yearly.Amount1;

                        // A token with a missing value throws ArgumentException, which the catch
                        // below turns into the placeholder text.
                        finePrint = ReplaceFinePrintParameters(finePrint, yearlyAmount, annualBillingMonth, durationInMonths);
                    }
                }
                catch (Exception e)
                {
                    Analytics.Current.TrackException(e);
                    Logger.Current.Error(e);

                    // Placeholder text until we get the service working
                    finePrint = "See club for more details.";
                }
            }

            return finePrint;
        }

        /// <summary>
        /// Each token is checked on its own, so only the values that are actually used must be
        /// non-null.
        /// </summary>
        private string ReplaceFinePrintParameters(string finePrint, string yearlyAmount, string annualBillingMonth, int? durationInMonths)
        {
            if (finePrint.Contains("%YEARLYFEE"))
            {
                if (yearlyAmount == null)
                {
                    throw new ArgumentException("Missing required parameter.", nameof(yearlyAmount));
                }

                finePrint = finePrint.Replace("%YEARLYFEE", yearlyAmount);
            }

            if (finePrint.Contains("%ANNUALBILLINGMONTH"))
            {
                if (annualBillingMonth == null)
                {
                    throw new ArgumentException("Missing required parameter.", nameof(annualBillingMonth));
                }

                finePrint = finePrint.Replace("%ANNUALBILLINGMONTH", annualBillingMonth);
            }

            if (finePrint.Contains("%COMMITMENTSENTENCE"))
            {
                if (!durationInMonths.HasValue)
                {
                    throw new ArgumentException("Missing required parameter.", nameof(durationInMonths));
                }

                // Use the durationInMonth to tell whether there is a monthly committment (must be greater than 0) or not
                string committmentSentence = string.Empty;
                // Zero or negative durations count as no commitment, e.g. 12 gives "This offer
                // requires a 12 month commitment."
                if (durationInMonths > 0)
                {
                    committmentSentence = $"This offer requires a {durationInMonths} month commitment.";
                }
                else
                {
                    committmentSentence = "This offer has no monthly commitment.";
                }

                finePrint = finePrint.Replace("%COMMITMENTSENTENCE", committmentSentence);
            }

            return finePrint;
        }
    }
}
