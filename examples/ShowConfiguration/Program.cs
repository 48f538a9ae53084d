/*
 * Reads the machine's VeriStand service configuration and prints its settings-file path, ports and
 * URI bases, then lists the operation names that WCF derives from the IDataServices2 contract. A
 * VeriStandException while getting the configuration is printed to standard error as its ErrorCode
 * and message, and the program ends with exit code 1; otherwise it returns 0.
 */
using System;
using System.ServiceModel.Description;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.Contracts;

namespace ShowConfiguration
{
    /// <summary>
    /// Prints the machine's service settings (writing the defaults where there are none) and the
    /// wire operation names of IDataServices2.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            ServiceConfiguration config;
            try
            {
                config = ServiceConfiguration.Singleton;
            }
            catch (VeriStandException ex)
            {
                Console.Error.WriteLine(ex.ErrorCode + ": " + ex.Message);
                return 1;
            }

            Console.WriteLine("Settings file: " + ServiceConfiguration.FullPath);
            Console.WriteLine("Server port: " + config.ServerPortNumber);
            Console.WriteLine("Server streaming port: " + config.ServerStreamingPortNumber);
            Console.WriteLine("Project port: " + config.ProjectPortNumber);
            Console.WriteLine("Model wrapper port: " + config.MdlWrapPortNumber);
            Console.WriteLine("Server URI base: " + config.ServerURIBase);
            Console.WriteLine("Project URI base: " + config.ProjectURIBase);
            Console.WriteLine("Model wrapper URI base: " + config.MdlWrapURIBase);

            Console.WriteLine("IDataServices2 operations:");
            // ContractDescription.GetContract builds the description from the contract's
            // attributes by reflection, so no service or connection is needed to list the
            // operations.
            foreach (OperationDescription operation in ContractDescription.GetContract(typeof(IDataServices2)).Operations)
            {
                Console.WriteLine("  " + operation.Name);
            }
            return 0;
        }
    }
}
