/*
 * Reads configuration values either by a lambda over IConfigurationProperties, typed by the
 * overload's return type, or by property name, where PropertyFound tells whether Value can be
 * used.
 */
using System;
using System.Linq.Expressions;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public interface IAppConfiguration
    {
        (bool PropertyFound, object Value) GetPropertyValue(string propName);

        bool Get(Expression<Func<IConfigurationProperties, bool>> lambda);

        string Get(Expression<Func<IConfigurationProperties, string>> lambda);

        int Get(Expression<Func<IConfigurationProperties, int>> lambda);

        double Get(Expression<Func<IConfigurationProperties, double>> lambda);

        string GetLocalized(Expression<Func<IConfigurationProperties, string>> lambda, AvailableCulture? culture = null);

		ClientDeprecation ClientDeprecation { get; set; }
    }
}
