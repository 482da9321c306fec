// Stand-in for the Android Native plugin (Stan's Assets): the result of a GCM registration.
public class GP_GCM_RegistrationResult
{
    public GP_GCM_RegistrationResult(bool isSucceeded)
    {
        IsSucceeded = isSucceeded;
    }

    public bool IsSucceeded { get; private set; }
}
