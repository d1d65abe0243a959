namespace VmfDataServiceV287Reference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.1")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.grassfish.com/2013/04/VmfClientApi", ConfigurationName="ServiceReference1.IVmfDataService")]
    public interface IVmfDataService
    {
        
        // CODEGEN: Generating message contract since the wrapper name (AddProductRequest) of message AddProductRequest does not match the default value (AddProduct)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AddProductResponse> AddProductAsync(VmfDataServiceV287Reference.AddProductRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateProductRequest) of message UpdateProductRequest does not match the default value (UpdateProduct)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.UpdateProductResponse> UpdateProductAsync(VmfDataServiceV287Reference.UpdateProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductFromPogomat" +
            "", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductFromPogomatResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.UpdateProductResponse> UpdateProductFromPogomatAsync(VmfDataServiceV287Reference.UpdateProductRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (RemoveProductRequest) of message RemoveProductRequest does not match the default value (RemoveProduct)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.RemoveProductResponse> RemoveProductAsync(VmfDataServiceV287Reference.RemoveProductRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductRequest) of message GetProductRequest does not match the default value (GetProduct)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProduct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductResponse> GetProductAsync(VmfDataServiceV287Reference.GetProductRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductByBarcodeRequest) of message GetProductByBarcodeRequest does not match the default value (GetProductByBarcode)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductByBarcode", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductByBarcodeResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductByBarcodeResponse> GetProductByBarcodeAsync(VmfDataServiceV287Reference.GetProductByBarcodeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductsRequest) of message GetProductsRequest does not match the default value (GetProducts)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProducts", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductsResponse> GetProductsAsync(VmfDataServiceV287Reference.GetProductsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductsAssignedToPlanogramRequest) of message GetProductsAssignedToPlanogramRequest does not match the default value (GetProductsAssignedToPlanogram)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsAssignedToP" +
            "lanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductsAssignedToPlanogramResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductsAssignedToPlanogramResponse> GetProductsAssignedToPlanogramAsync(VmfDataServiceV287Reference.GetProductsAssignedToPlanogramRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdatePlanogramProductRequest) of message UpdatePlanogramProductRequest does not match the default value (UpdatePlanogramProduct)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePlanogramProdu" +
            "ct", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePlanogramProductResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.UpdatePlanogramProductResponse> UpdatePlanogramProductAsync(VmfDataServiceV287Reference.UpdatePlanogramProductRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductPriceRequest) of message GetProductPriceRequest does not match the default value (GetProductPrice)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductPrice", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductPriceResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductPriceResponse> GetProductPriceAsync(VmfDataServiceV287Reference.GetProductPriceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AddProductMediaFileRequest) of message AddProductMediaFileRequest does not match the default value (AddProductMediaFile)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductMediaFileResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AddProductMediaFileResponse> AddProductMediaFileAsync(VmfDataServiceV287Reference.AddProductMediaFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (RemoveProductMediaFileRequest) of message RemoveProductMediaFileRequest does not match the default value (RemoveProductMediaFile)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductMediaFi" +
            "le", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductMediaFileResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.RemoveProductMediaFileResponse> RemoveProductMediaFileAsync(VmfDataServiceV287Reference.RemoveProductMediaFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductMediaFilesRequest) of message GetProductMediaFilesRequest does not match the default value (GetProductMediaFiles)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductMediaFile" +
            "s", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductMediaFilesResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductMediaFilesResponse> GetProductMediaFilesAsync(VmfDataServiceV287Reference.GetProductMediaFilesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AskToDownloadProductMediaRequest) of message AskToDownloadProductMediaRequest does not match the default value (AskToDownloadProductMedia)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadProduc" +
            "tMedia", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadProductMediaResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AskToDownloadProductMediaResponse> AskToDownloadProductMediaAsync(VmfDataServiceV287Reference.AskToDownloadProductMediaRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AssignProductCategoriesRequest) of message AssignProductCategoriesRequest does not match the default value (AssignProductCategories)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AssignProductCategor" +
            "ies", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AssignProductCategoriesResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AssignProductCategoriesResponse> AssignProductCategoriesAsync(VmfDataServiceV287Reference.AssignProductCategoriesRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AddProductCategoryRequest) of message AddProductCategoryRequest does not match the default value (AddProductCategory)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductCategory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddProductCategoryResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AddProductCategoryResponse> AddProductCategoryAsync(VmfDataServiceV287Reference.AddProductCategoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateProductCategoryRequest) of message UpdateProductCategoryRequest does not match the default value (UpdateProductCategory)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductCategor" +
            "y", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdateProductCategoryResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.UpdateProductCategoryResponse> UpdateProductCategoryAsync(VmfDataServiceV287Reference.UpdateProductCategoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (RemoveProductCategoryRequest) of message RemoveProductCategoryRequest does not match the default value (RemoveProductCategory)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductCateg" +
            "ory", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveProductCategoryResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.RemoveProductCategoryResponse> RemoveProductCategoryAsync(VmfDataServiceV287Reference.RemoveProductCategoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AskToDownloadCategoryIconRequest) of message AskToDownloadCategoryIconRequest does not match the default value (AskToDownloadCategoryIcon)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCatego" +
            "ryIcon", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCategoryIconResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AskToDownloadCategoryIconResponse> AskToDownloadCategoryIconAsync(VmfDataServiceV287Reference.AskToDownloadCategoryIconRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetProductCategoryRequest) of message GetProductCategoryRequest does not match the default value (GetProductCategory)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductCategory" +
            "", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetProductCategoryResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetProductCategoryResponse> GetProductCategoryAsync(VmfDataServiceV287Reference.GetProductCategoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetPlanogramRequest) of message GetPlanogramRequest does not match the default value (GetPlanogram)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPlanogramResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetPlanogramResponse> GetPlanogramAsync(VmfDataServiceV287Reference.GetPlanogramRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetPendingPlanogramRequest) of message GetPendingPlanogramRequest does not match the default value (GetPendingPlanogram)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPendingPlanogram" +
            "", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetPendingPlanogramResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetPendingPlanogramResponse> GetPendingPlanogramAsync(VmfDataServiceV287Reference.GetPendingPlanogramRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetPlanogramRequest) of message SetPlanogramRequest does not match the default value (SetPlanogram)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogram", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetPlanogramResponse> SetPlanogramAsync(VmfDataServiceV287Reference.SetPlanogramRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SchedulePendingPlanogramForActivationRequest) of message SchedulePendingPlanogramForActivationRequest does not match the default value (SchedulePendingPlanogramForActivation)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SchedulePendingPlano" +
            "gramForActivation", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SchedulePendingPlanogramForActivationResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SchedulePendingPlanogramForActivationResponse> SchedulePendingPlanogramForActivationAsync(VmfDataServiceV287Reference.SchedulePendingPlanogramForActivationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetMachineConfigurationRequest) of message GetMachineConfigurationRequest does not match the default value (GetMachineConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineConfigura" +
            "tion", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineConfigurationResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetMachineConfigurationResponse> GetMachineConfigurationAsync(VmfDataServiceV287Reference.GetMachineConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (ValidateMachineConfigurationRequest) of message ValidateMachineConfigurationRequest does not match the default value (ValidateMachineConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/ValidateMachineCon" +
            "figuration", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/ValidateMachineConfigurationResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.ValidateMachineConfigurationResponse> ValidateMachineConfigurationAsync(VmfDataServiceV287Reference.ValidateMachineConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (InitiateUiRestartRequest) of message InitiateUiRestartRequest does not match the default value (InitiateUiRestart)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateUiRestart", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateUiRestartResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.InitiateUiRestartResponse> InitiateUiRestartAsync(VmfDataServiceV287Reference.InitiateUiRestartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (InitiateMachineRebootRequest) of message InitiateMachineRebootRequest does not match the default value (InitiateMachineReboot)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateMachineRebo" +
            "ot", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/InitiateMachineRebootResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.InitiateMachineRebootResponse> InitiateMachineRebootAsync(VmfDataServiceV287Reference.InitiateMachineRebootRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetMachineIdRequest) of message GetMachineIdRequest does not match the default value (GetMachineId)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetMachineIdResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetMachineIdResponse> GetMachineIdAsync(VmfDataServiceV287Reference.GetMachineIdRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetMachineIdRequest) of message SetMachineIdRequest does not match the default value (SetMachineId)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetMachineId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetMachineIdResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetMachineIdResponse> SetMachineIdAsync(VmfDataServiceV287Reference.SetMachineIdRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetSystemInfoRequest) of message GetSystemInfoRequest does not match the default value (GetSystemInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetSystemInfo", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetSystemInfoResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetSystemInfoResponse> GetSystemInfoAsync(VmfDataServiceV287Reference.GetSystemInfoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetApiVersionRequest) of message GetApiVersionRequest does not match the default value (GetApiVersion)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetApiVersion", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetApiVersionResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetApiVersionResponse> GetApiVersionAsync(VmfDataServiceV287Reference.GetApiVersionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetTimeRequest) of message GetTimeRequest does not match the default value (GetTime)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetTime", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetTimeResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetTimeResponse> GetTimeAsync(VmfDataServiceV287Reference.GetTimeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetRemotingIdRequest) of message GetRemotingIdRequest does not match the default value (GetRemotingId)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetRemotingId", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetRemotingIdResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetRemotingIdResponse> GetRemotingIdAsync(VmfDataServiceV287Reference.GetRemotingIdRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetVersionsRequest) of message GetVersionsRequest does not match the default value (GetVersions)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetVersions", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetVersionsResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetVersionsResponse> GetVersionsAsync(VmfDataServiceV287Reference.GetVersionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePrices", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/UpdatePricesResponse")]
        System.Threading.Tasks.Task<bool> UpdatePricesAsync();
        
        // CODEGEN: Generating message contract since the wrapper name (SetPlanogramActiveRequest) of message SetPlanogramActiveRequest does not match the default value (SetPlanogramActive)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramActive", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetPlanogramActiveResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetPlanogramActiveResponse> SetPlanogramActiveAsync(VmfDataServiceV287Reference.SetPlanogramActiveRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetCustomConfigSettingRequest) of message SetCustomConfigSettingRequest does not match the default value (SetCustomConfigSetting)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetCustomConfigSettin" +
            "g", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetCustomConfigSettingResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetCustomConfigSettingResponse> SetCustomConfigSettingAsync(VmfDataServiceV287Reference.SetCustomConfigSettingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetCustomConfigSettingRequest) of message GetCustomConfigSettingRequest does not match the default value (GetCustomConfigSetting)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCustomConfigSetti" +
            "ng", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCustomConfigSettingResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetCustomConfigSettingResponse> GetCustomConfigSettingAsync(VmfDataServiceV287Reference.GetCustomConfigSettingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetDBSettingRequest) of message SetDBSettingRequest does not match the default value (SetDBSetting)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetDBSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetDBSettingResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetDBSettingResponse> SetDBSettingAsync(VmfDataServiceV287Reference.SetDBSettingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetDBSettingRequest) of message GetDBSettingRequest does not match the default value (GetDBSetting)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetDBSetting", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetDBSettingResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetDBSettingResponse> GetDBSettingAsync(VmfDataServiceV287Reference.GetDBSettingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetCompactGuiDataRequest) of message GetCompactGuiDataRequest does not match the default value (GetCompactGuiData)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCompactGuiData", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/GetCompactGuiDataResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.GetCompactGuiDataResponse> GetCompactGuiDataAsync(VmfDataServiceV287Reference.GetCompactGuiDataRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetBundleDefinitionSetRequest) of message SetBundleDefinitionSetRequest does not match the default value (SetBundleDefinitionSet)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetBundleDefinitionSe" +
            "t", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/SetBundleDefinitionSetResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.SetBundleDefinitionSetResponse> SetBundleDefinitionSetAsync(VmfDataServiceV287Reference.SetBundleDefinitionSetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AddCommonMediaFileRequest) of message AddCommonMediaFileRequest does not match the default value (AddCommonMediaFile)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddCommonMediaFile", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AddCommonMediaFileResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AddCommonMediaFileResponse> AddCommonMediaFileAsync(VmfDataServiceV287Reference.AddCommonMediaFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (RemoveCommonMediaFileRequest) of message RemoveCommonMediaFileRequest does not match the default value (RemoveCommonMediaFile)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveCommonMediaFil" +
            "e", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/RemoveCommonMediaFileResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.RemoveCommonMediaFileResponse> RemoveCommonMediaFileAsync(VmfDataServiceV287Reference.RemoveCommonMediaFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AskToDownloadCommonMediaRequest) of message AskToDownloadCommonMediaRequest does not match the default value (AskToDownloadCommonMedia)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCommon" +
            "Media", ReplyAction="http://www.grassfish.com/2013/04/VmfClientApi/IVmfDataService/AskToDownloadCommonMediaResponse")]
        System.Threading.Tasks.Task<VmfDataServiceV287Reference.AskToDownloadCommonMediaResponse> AskToDownloadCommonMediaAsync(VmfDataServiceV287Reference.AskToDownloadCommonMediaRequest request);
    }
}
