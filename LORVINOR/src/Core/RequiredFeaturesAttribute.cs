/*
 * A class attribute that lists the FeatureAvailability property names a type needs;
 * AssertFeatureAvailability checks each name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.Core; 

[AttributeUsage(AttributeTargets.Class)]
public class RequiredFeaturesAttribute : Attribute
{
    public List<string> Features { get; private set; }

    public RequiredFeaturesAttribute(params string[] features) {
        Features = features.ToList();
    }
}
