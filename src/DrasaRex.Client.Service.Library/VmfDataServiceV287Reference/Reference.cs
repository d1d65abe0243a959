namespace VmfDataServiceV287Reference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompactMediaFile", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/DTO")]
    public partial class CompactMediaFile {
        
        private string FilenameField;
        
        private int IdField;
        
        private int TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filename {
            get {
                return this.FilenameField;
            }
            set {
                this.FilenameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddCommonMediaFileResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddCommonMediaFileResponse : Response {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveCommonMediaFileResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveCommonMediaFileResponse : Response {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadCommonMediaResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadCommonMediaResponse : Response {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductResponse : Response {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VmfDataServiceClient : System.ServiceModel.ClientBase<IVmfDataService>, IVmfDataService {
        
        public VmfDataServiceClient() : 
                base(VmfDataServiceClient.GetDefaultBinding(), VmfDataServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IVmfDataService.ToString();
        }
        
        public VmfDataServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(VmfDataServiceClient.GetBindingForEndpoint(endpointConfiguration), VmfDataServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VmfDataServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(VmfDataServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VmfDataServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(VmfDataServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VmfDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<AddProductResponse> AddProductAsync(AddProductRequest request) {
            return base.Channel.AddProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateProductResponse> UpdateProductAsync(UpdateProductRequest request) {
            return base.Channel.UpdateProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateProductResponse> UpdateProductFromPogomatAsync(UpdateProductRequest request) {
            return base.Channel.UpdateProductFromPogomatAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveProductResponse> RemoveProductAsync(RemoveProductRequest request) {
            return base.Channel.RemoveProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductResponse> GetProductAsync(GetProductRequest request) {
            return base.Channel.GetProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductByBarcodeResponse> GetProductByBarcodeAsync(GetProductByBarcodeRequest request) {
            return base.Channel.GetProductByBarcodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductsResponse> GetProductsAsync(GetProductsRequest request) {
            return base.Channel.GetProductsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductsAssignedToPlanogramResponse> GetProductsAssignedToPlanogramAsync(GetProductsAssignedToPlanogramRequest request) {
            return base.Channel.GetProductsAssignedToPlanogramAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdatePlanogramProductResponse> UpdatePlanogramProductAsync(UpdatePlanogramProductRequest request) {
            return base.Channel.UpdatePlanogramProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductPriceResponse> GetProductPriceAsync(GetProductPriceRequest request) {
            return base.Channel.GetProductPriceAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddProductMediaFileResponse> AddProductMediaFileAsync(AddProductMediaFileRequest request) {
            return base.Channel.AddProductMediaFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveProductMediaFileResponse> RemoveProductMediaFileAsync(RemoveProductMediaFileRequest request) {
            return base.Channel.RemoveProductMediaFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductMediaFilesResponse> GetProductMediaFilesAsync(GetProductMediaFilesRequest request) {
            return base.Channel.GetProductMediaFilesAsync(request);
        }
        
        public System.Threading.Tasks.Task<AskToDownloadProductMediaResponse> AskToDownloadProductMediaAsync(AskToDownloadProductMediaRequest request) {
            return base.Channel.AskToDownloadProductMediaAsync(request);
        }
        
        public System.Threading.Tasks.Task<AssignProductCategoriesResponse> AssignProductCategoriesAsync(AssignProductCategoriesRequest request) {
            return base.Channel.AssignProductCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddProductCategoryResponse> AddProductCategoryAsync(AddProductCategoryRequest request) {
            return base.Channel.AddProductCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateProductCategoryResponse> UpdateProductCategoryAsync(UpdateProductCategoryRequest request) {
            return base.Channel.UpdateProductCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveProductCategoryResponse> RemoveProductCategoryAsync(RemoveProductCategoryRequest request) {
            return base.Channel.RemoveProductCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<AskToDownloadCategoryIconResponse> AskToDownloadCategoryIconAsync(AskToDownloadCategoryIconRequest request) {
            return base.Channel.AskToDownloadCategoryIconAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetProductCategoryResponse> GetProductCategoryAsync(GetProductCategoryRequest request) {
            return base.Channel.GetProductCategoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPlanogramResponse> GetPlanogramAsync(GetPlanogramRequest request) {
            return base.Channel.GetPlanogramAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetPendingPlanogramResponse> GetPendingPlanogramAsync(GetPendingPlanogramRequest request) {
            return base.Channel.GetPendingPlanogramAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetPlanogramResponse> SetPlanogramAsync(SetPlanogramRequest request) {
            return base.Channel.SetPlanogramAsync(request);
        }
        
        public System.Threading.Tasks.Task<SchedulePendingPlanogramForActivationResponse> SchedulePendingPlanogramForActivationAsync(SchedulePendingPlanogramForActivationRequest request) {
            return base.Channel.SchedulePendingPlanogramForActivationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetMachineConfigurationResponse> GetMachineConfigurationAsync(GetMachineConfigurationRequest request) {
            return base.Channel.GetMachineConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ValidateMachineConfigurationResponse> ValidateMachineConfigurationAsync(ValidateMachineConfigurationRequest request) {
            return base.Channel.ValidateMachineConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<InitiateUiRestartResponse> InitiateUiRestartAsync(InitiateUiRestartRequest request) {
            return base.Channel.InitiateUiRestartAsync(request);
        }
        
        public System.Threading.Tasks.Task<InitiateMachineRebootResponse> InitiateMachineRebootAsync(InitiateMachineRebootRequest request) {
            return base.Channel.InitiateMachineRebootAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetMachineIdResponse> GetMachineIdAsync(GetMachineIdRequest request) {
            return base.Channel.GetMachineIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetMachineIdResponse> SetMachineIdAsync(SetMachineIdRequest request) {
            return base.Channel.SetMachineIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSystemInfoResponse> GetSystemInfoAsync(GetSystemInfoRequest request) {
            return base.Channel.GetSystemInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetApiVersionResponse> GetApiVersionAsync(GetApiVersionRequest request) {
            return base.Channel.GetApiVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTimeResponse> GetTimeAsync(GetTimeRequest request) {
            return base.Channel.GetTimeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRemotingIdResponse> GetRemotingIdAsync(GetRemotingIdRequest request) {
            return base.Channel.GetRemotingIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVersionsResponse> GetVersionsAsync(GetVersionsRequest request) {
            return base.Channel.GetVersionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<bool> UpdatePricesAsync() {
            return base.Channel.UpdatePricesAsync();
        }
        
        public System.Threading.Tasks.Task<SetPlanogramActiveResponse> SetPlanogramActiveAsync(SetPlanogramActiveRequest request) {
            return base.Channel.SetPlanogramActiveAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetCustomConfigSettingResponse> SetCustomConfigSettingAsync(SetCustomConfigSettingRequest request) {
            return base.Channel.SetCustomConfigSettingAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCustomConfigSettingResponse> GetCustomConfigSettingAsync(GetCustomConfigSettingRequest request) {
            return base.Channel.GetCustomConfigSettingAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetDBSettingResponse> SetDBSettingAsync(SetDBSettingRequest request) {
            return base.Channel.SetDBSettingAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDBSettingResponse> GetDBSettingAsync(GetDBSettingRequest request) {
            return base.Channel.GetDBSettingAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCompactGuiDataResponse> GetCompactGuiDataAsync(GetCompactGuiDataRequest request) {
            return base.Channel.GetCompactGuiDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetBundleDefinitionSetResponse> SetBundleDefinitionSetAsync(SetBundleDefinitionSetRequest request) {
            return base.Channel.SetBundleDefinitionSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddCommonMediaFileResponse> AddCommonMediaFileAsync(AddCommonMediaFileRequest request) {
            return base.Channel.AddCommonMediaFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveCommonMediaFileResponse> RemoveCommonMediaFileAsync(RemoveCommonMediaFileRequest request) {
            return base.Channel.RemoveCommonMediaFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<AskToDownloadCommonMediaResponse> AskToDownloadCommonMediaAsync(AskToDownloadCommonMediaRequest request) {
            return base.Channel.AskToDownloadCommonMediaAsync(request);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IVmfDataService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IVmfDataService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:9092/VmfService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return VmfDataServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IVmfDataService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return VmfDataServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IVmfDataService);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IVmfDataService,
        }
    }
}
