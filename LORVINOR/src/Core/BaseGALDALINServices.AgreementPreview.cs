using Acr.UserDialogs;
using GoogleApi;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Common.Enums;
using Microsoft.IdentityModel.JsonWebTokens;
using MonkeyCache;
using Naxam.Mapbox;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Utilities;
using PropertyChanged;
using MethodTimer;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using System.IO;
using System.Security.Cryptography;
using Xamarin.Forms;
using MethodDecorator.Fody.Interfaces;
using LORVINOR.OSDepend;
using static LORVINOR.Core.GALDALINServicesResponse;

#if (TEST)
using TT = LORVINOR.Tests.TestTools;
#endif


namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<Stream>> GenerateAgreementPreviewAsync(string galdalinOfferId)
        {
            try
            {
                var response = await AuthenticatedMobileService?.GenerateAgreementPreviewAsync(galdalinOfferId);

                var result = new GALDALINResponse<FileResponse>(response.StatusCode, response.Headers?.ToDictionary(h => h.Key, h => h.Value), response).LogGALDALINResponse();

                if (result != null && ((GALDALINResponse)result).StatusCode == (int)HttpStatusCode.OK)
                {
                    var plainTextStream = new MemoryStream();
                    byte[] last16Bytes = new byte[AES256GCMEncryptionTool.NONCE_LEN_BS];
                    result.Result.Stream.Seek(-last16Bytes.Length, SeekOrigin.End);
                    result.Result.Stream.Read(last16Bytes, 0, last16Bytes.Length);

                    AES256GCMEncryptionTool.DecryptGCM(
                        result.Result.Stream, 
                        last16Bytes, plainTextStream,
                        InMemorySecurityServices.GetEntry(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_KEY_VERSION), 
                        InMemorySecurityServices.GetEntryAsBytes(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_KEY),
                        InMemorySecurityServices.GetEntry(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_SALT)
                        );

                    plainTextStream.Position = 0;
                    GALDALINServicesResponse<Stream> successResult = new GALDALINServicesResponse<Stream>(plainTextStream, GALDALINServicesResponse.Source.Service, null, null);
                    return successResult;
                }
                else
                {
                    var successResult = new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Service, null, null) { IsError = true, ResponseStatusCode = (HttpStatusCode)result.StatusCode };
                    return successResult;
                }

            }
            catch (TaskCanceledException ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Service, ex, null);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, ex, null);
            }

        }
    }
}
