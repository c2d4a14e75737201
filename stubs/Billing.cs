// Stand-in for the app store's billing service, which is not reached from here: every purchase
// answers unpaid. Only a test's own call may set Paid; no setting, key, date or command does.
public static class Billing
{
    internal static bool Paid;

    /// <summary>Whether the store took payment for the package.</summary>
    public static bool Purchase(string package)
    {
        return Paid;
    }
}
