/*
 * Result types for feature checks: one holds a yes/no answer and one a chosen status value. Each
 * also holds an optional Message that defaults to null.
 */
namespace LORVINOR.Core; 
public abstract class FeatureResponseBase
{
    public string Message { get; private set; }

    protected FeatureResponseBase(string message = null)
    {
        Message = message;
    }
}

public class IsFeatureAvailableResponse : FeatureResponseBase
{
    public bool IsAvailable { get; private set; }

    public IsFeatureAvailableResponse(bool isAvailable, string message = null) : base(message) {
        IsAvailable = isAvailable;
    }
}


/// <summary>
/// T is the selected option, for example a LoginFlowMode; Status and Message are set once in the
/// constructor.
/// </summary>
public class FeatureStatusResponse<T> : FeatureResponseBase
{
    public T Status { get; private set; }

    public FeatureStatusResponse(T status, string message = null) : base(message) {
        Status = status;
    }
}
