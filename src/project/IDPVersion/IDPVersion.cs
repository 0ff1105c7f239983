namespace IDPVersion
{
    public class IDPVersion
    {
        /// <summary>
        /// Const values are copied into calling assemblies, so dependents must be rebuilt after
        /// changes.
        /// </summary>
        public const string IDP_VER = "1.70.21.5005";
        public const string IDP_COPYRIGHT = "Copyright © Intuit 2022";
    }

}
