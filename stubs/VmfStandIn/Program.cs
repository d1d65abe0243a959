// Stand-in for VMF, the kiosk's vending software (a host program that cannot be had here).
// A small SOAP 1.1 server (SoapCore, DataContractSerializer) answering the VMF 2.8.7 contract IVmfDataService at
// /VmfService, so the project's own WCF client VmfDataServiceClient (BasicHttpBinding) talks to it unchanged.
//   dotnet run --project stubs/VmfStandIn -- --root <DIR> [--urls http://127.0.0.1:9092]
// It makes the VMF folder layout under <DIR> (see VmfLayout.cs) and keeps its state in <DIR>/vmf-state.json.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SoapCore;
using VmfDataServiceV287Reference;

namespace VmfStandIn
{
    public static class Program
    {
        public const string DefaultUrl = "http://localhost:9092";

        public static int Main(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args); // reads --root and --urls
            string root = builder.Configuration["root"];
            if (string.IsNullOrWhiteSpace(root))
            {
                Console.Error.WriteLine("usage: VmfStandIn --root <DIR> [--urls " + DefaultUrl + "]");
                return 2;
            }
            root = Path.GetFullPath(root);
            string urls = builder.Configuration["urls"];
            if (string.IsNullOrWhiteSpace(urls)) urls = DefaultUrl;
            builder.WebHost.UseUrls(urls);
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);

            VmfLayout.Create(root);
            var store = new StateStore(root);
            string machineId;
            lock (store) machineId = store.Load().MachineId;

            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<IVmfDataService>(new VmfService(store));

            WebApplication app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<IVmfDataService>("/VmfService", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);

            app.Start();
            Console.WriteLine($"VMF stand-in listening on {urls}/VmfService");
            Console.WriteLine($"root:       {root}");
            Console.WriteLine($"machine id: {machineId}");
            Console.WriteLine($"state:      {store.Path}");
            app.WaitForShutdown();
            return 0;
        }
    }
}
