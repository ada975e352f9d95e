/*
 * Finds a single exercise video by its exact title in the full video list; on any exception it
 * tracks the error and returns a null result with an unknown source and the exception attached.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
        // returns exercise videos based on exercise name
        public async Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideoWithName(string exerciseName)
        {
            try
            {
                // USE LIVE DATA
                var apiResponse = await GetExerciseVideos();

                // Find matches Title exactly and is case-sensitive; it returns the first match, or
                // null when no title matches, and the lambda is applied to the fetched list
                // through Convert.
                return apiResponse.Convert(exerciseVideos => exerciseVideos.Find(ev => ev.Title == exerciseName));
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);

                return new GALDALINServicesResponse<ExerciseVideo>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }
    }
}
