namespace VmfDataServiceV2712Reference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.grassfish.com/2013/04/VmfClientApi", ConfigurationName="IVmfDataService")]
    public interface IVmfDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductResponse")]
        System.Threading.Tasks.Task<AddProductResponse> AddProductAsync(AddProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductResponse")]
        System.Threading.Tasks.Task<UpdateProductResponse> UpdateProductAsync(UpdateProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductResponse")]
        System.Threading.Tasks.Task<RemoveProductResponse> RemoveProductAsync(RemoveProductRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductResponse")]
        System.Threading.Tasks.Task<GetProductResponse> GetProductAsync(GetProductRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductByBarcode", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductByBarcodeResponse")]
        System.Threading.Tasks.Task<GetProductByBarcodeResponse> GetProductByBarcodeAsync(GetProductByBarcodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProducts", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsResponse")]
        System.Threading.Tasks.Task<GetProductsResponse> GetProductsAsync(GetProductsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsAssignedToPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsAssignedToPlanogramResponse")]
        System.Threading.Tasks.Task<GetProductsAssignedToPlanogramResponse> GetProductsAssignedToPlanogramAsync(GetProductsAssignedToPlanogramRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePlanogramProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePlanogramProductResponse")]
        System.Threading.Tasks.Task<UpdatePlanogramProductResponse> UpdatePlanogramProductAsync(UpdatePlanogramProductRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductPrice", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductPriceResponse")]
        System.Threading.Tasks.Task<GetProductPriceResponse> GetProductPriceAsync(GetProductPriceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductMediaFileResponse")]
        System.Threading.Tasks.Task<AddProductMediaFileResponse> AddProductMediaFileAsync(AddProductMediaFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductMediaFileResponse")]
        System.Threading.Tasks.Task<RemoveProductMediaFileResponse> RemoveProductMediaFileAsync(RemoveProductMediaFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductMediaFiles", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductMediaFilesResponse")]
        System.Threading.Tasks.Task<GetProductMediaFilesResponse> GetProductMediaFilesAsync(GetProductMediaFilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadProductMedia", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadProductMediaResponse")]
        System.Threading.Tasks.Task<AskToDownloadProductMediaResponse> AskToDownloadProductMediaAsync(AskToDownloadProductMediaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AssignProductCategories", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AssignProductCategoriesResponse")]
        System.Threading.Tasks.Task<AssignProductCategoriesResponse> AssignProductCategoriesAsync(AssignProductCategoriesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductCategory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductCategoryResponse")]
        System.Threading.Tasks.Task<AddProductCategoryResponse> AddProductCategoryAsync(AddProductCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductCategory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductCategoryResponse")]
        System.Threading.Tasks.Task<UpdateProductCategoryResponse> UpdateProductCategoryAsync(UpdateProductCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductCategory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductCategoryResponse")]
        System.Threading.Tasks.Task<RemoveProductCategoryResponse> RemoveProductCategoryAsync(RemoveProductCategoryRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCategoryIcon", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCategoryIconResponse")]
        System.Threading.Tasks.Task<AskToDownloadCategoryIconResponse> AskToDownloadCategoryIconAsync(AskToDownloadCategoryIconRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductCategory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductCategoryResponse")]
        System.Threading.Tasks.Task<GetProductCategoryResponse> GetProductCategoryAsync(GetProductCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPlanogramResponse")]
        System.Threading.Tasks.Task<GetPlanogramResponse> GetPlanogramAsync(GetPlanogramRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPendingPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPendingPlanogramResponse")]
        System.Threading.Tasks.Task<GetPendingPlanogramResponse> GetPendingPlanogramAsync(GetPendingPlanogramRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramResponse")]
        System.Threading.Tasks.Task<SetPlanogramResponse> SetPlanogramAsync(SetPlanogramRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SchedulePendingPlanogramForActivation", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SchedulePendingPlanogramForActivationResponse")]
        System.Threading.Tasks.Task<SchedulePendingPlanogramForActivationResponse> SchedulePendingPlanogramForActivationAsync(SchedulePendingPlanogramForActivationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineConfiguration", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineConfigurationResponse")]
        System.Threading.Tasks.Task<GetMachineConfigurationResponse> GetMachineConfigurationAsync(GetMachineConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/ValidateMachineConfiguration", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/ValidateMachineConfigurationResponse")]
        System.Threading.Tasks.Task<ValidateMachineConfigurationResponse> ValidateMachineConfigurationAsync(ValidateMachineConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateUiRestart", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateUiRestartResponse")]
        System.Threading.Tasks.Task<InitiateUiRestartResponse> InitiateUiRestartAsync(InitiateUiRestartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateMachineReboot", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateMachineRebootResponse")]
        System.Threading.Tasks.Task<InitiateMachineRebootResponse> InitiateMachineRebootAsync(InitiateMachineRebootRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineIdResponse")]
        System.Threading.Tasks.Task<GetMachineIdResponse> GetMachineIdAsync(GetMachineIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetMachineId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetMachineIdResponse")]
        System.Threading.Tasks.Task<SetMachineIdResponse> SetMachineIdAsync(SetMachineIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetSystemInfo", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetSystemInfoResponse")]
        System.Threading.Tasks.Task<GetSystemInfoResponse> GetSystemInfoAsync(GetSystemInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetApiVersion", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetApiVersionResponse")]
        System.Threading.Tasks.Task<GetApiVersionResponse> GetApiVersionAsync(GetApiVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetTime", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetTimeResponse")]
        System.Threading.Tasks.Task<GetTimeResponse> GetTimeAsync(GetTimeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetRemotingId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetRemotingIdResponse")]
        System.Threading.Tasks.Task<GetRemotingIdResponse> GetRemotingIdAsync(GetRemotingIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetVersions", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetVersionsResponse")]
        System.Threading.Tasks.Task<GetVersionsResponse> GetVersionsAsync(GetVersionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePrices", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePricesResponse")]
        System.Threading.Tasks.Task<bool> UpdatePricesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramActive", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramActiveResponse")]
        System.Threading.Tasks.Task<SetPlanogramActiveResponse> SetPlanogramActiveAsync(SetPlanogramActiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetCustomConfigSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetCustomConfigSettingResponse")]
        System.Threading.Tasks.Task<SetCustomConfigSettingResponse> SetCustomConfigSettingAsync(SetCustomConfigSettingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCustomConfigSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCustomConfigSettingResponse")]
        System.Threading.Tasks.Task<GetCustomConfigSettingResponse> GetCustomConfigSettingAsync(GetCustomConfigSettingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetDBSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetDBSettingResponse")]
        System.Threading.Tasks.Task<SetDBSettingResponse> SetDBSettingAsync(SetDBSettingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetDBSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetDBSettingResponse")]
        System.Threading.Tasks.Task<GetDBSettingResponse> GetDBSettingAsync(GetDBSettingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCompactGuiData", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCompactGuiDataResponse")]
        System.Threading.Tasks.Task<GetCompactGuiDataResponse> GetCompactGuiDataAsync(GetCompactGuiDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetBundleDefinitionSet", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetBundleDefinitionSetResponse")]
        System.Threading.Tasks.Task<SetBundleDefinitionSetResponse> SetBundleDefinitionSetAsync(SetBundleDefinitionSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddCommonMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddCommonMediaFileResponse")]
        System.Threading.Tasks.Task<AddCommonMediaFileResponse> AddCommonMediaFileAsync(AddCommonMediaFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveCommonMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveCommonMediaFileResponse")]
        System.Threading.Tasks.Task<RemoveCommonMediaFileResponse> RemoveCommonMediaFileAsync(RemoveCommonMediaFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCommonMedia", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCommonMediaResponse")]
        System.Threading.Tasks.Task<AskToDownloadCommonMediaResponse> AskToDownloadCommonMediaAsync(AskToDownloadCommonMediaRequest request);
    }
}
