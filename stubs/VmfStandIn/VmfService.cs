// Stand-in for VMF, the kiosk's vending software (a host program that cannot be had here).
// This file: the answers to IVmfDataService (VMF 2.8.7 contract). Every answer is computed from the request and
// the state in <root>/vmf-state.json; operations the client service does not call answer Failure/empty.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VmfDataServiceV287Reference;

namespace VmfStandIn
{
    public class VmfService : IVmfDataService
    {
        readonly StateStore store;

        public VmfService(StateStore store) { this.store = store; }

        /// <summary>Loads the state, runs the operation on it and saves it when <paramref name="save"/> is true.</summary>
        Task<T> Run<T>(bool save, Func<VmfState, T> op)
        {
            lock (store)
            {
                VmfState s = store.Load();
                T answer = op(s);
                if (save) store.Save(s);
                return Task.FromResult(answer);
            }
        }

        static Task<T> NotSupported<T>(string op) where T : Response, new()
            => Task.FromResult(new T { ErrorMessage = "The VMF stand-in does not implement " + op + "." });

        // ---- machine ----

        public Task<GetMachineIdResponse> GetMachineIdAsync(GetMachineIdRequest request)
            => Run(false, s => new GetMachineIdResponse { MachineId = s.MachineId, Result = GetMachineIdResponseResult.Success });

        public Task<GetApiVersionResponse> GetApiVersionAsync(GetApiVersionRequest request)
            => Run(false, s => new GetApiVersionResponse { ApiVersion = s.ApiVersion, Result = GetApiVersionResponseResult.Success });

        public Task<GetVersionsResponse> GetVersionsAsync(GetVersionsRequest request)
            => Run(false, s => new GetVersionsResponse
            {
                Versions = s.Versions.ToArray(),
                Result = GetVersionsResponseResult.Success,
            });

        public Task<InitiateUiRestartResponse> InitiateUiRestartAsync(InitiateUiRestartRequest request)
            => Run(true, s =>
            {
                s.Requests.Add(new RequestEntry { Kind = "UiRestart", At = DateTime.UtcNow });
                return new InitiateUiRestartResponse { Result = InitiateUiRestartResponseResult.Success };
            });

        public Task<InitiateMachineRebootResponse> InitiateMachineRebootAsync(InitiateMachineRebootRequest request)
            => Run(true, s =>
            {
                s.Requests.Add(new RequestEntry { Kind = "MachineReboot", At = DateTime.UtcNow });
                return new InitiateMachineRebootResponse { Result = InitiateMachineRebootResponseResult.Success };
            });

        // ---- products ----

        static Product FindProduct(VmfState s, string code)
            => s.Products.FirstOrDefault(p => string.Equals(p.ProductCode, code, StringComparison.Ordinal));

        public Task<AddProductResponse> AddProductAsync(AddProductRequest request)
            => Run(true, s =>
            {
                Product p = request.Product;
                if (FindProduct(s, p.ProductCode) != null)
                    return new AddProductResponse { Result = AddProductResponseResult.ProductAlreadyExists, ErrorMessage = $"Product {p.ProductCode} already exists." };
                s.Products.Add(p);
                return new AddProductResponse { Result = AddProductResponseResult.Success };
            });

        public Task<UpdateProductResponse> UpdateProductAsync(UpdateProductRequest request)
            => Run(true, s =>
            {
                Product p = request.Product;
                Product existing = FindProduct(s, p.ProductCode);
                if (existing == null)
                    return new UpdateProductResponse { Result = UpdateProductResponseResult.ProductNotFound, ErrorMessage = $"Product {p.ProductCode} not found." };
                s.Products[s.Products.IndexOf(existing)] = p;
                return new UpdateProductResponse { Result = UpdateProductResponseResult.Success };
            });


        public Task<RemoveProductResponse> RemoveProductAsync(RemoveProductRequest request)
            => Run(true, s =>
            {
                Product existing = FindProduct(s, request.ProductCode);
                if (existing == null)
                    return new RemoveProductResponse { Result = RemoveProductResponseResult.ProductNotFound, ErrorMessage = $"Product {request.ProductCode} not found." };
                s.Products.Remove(existing);
                s.MediaFiles.RemoveAll(m => m.ProductCode == existing.ProductCode);
                foreach (PlanogramSlot slot in s.Planogram.Where(x => x.ProductCode == existing.ProductCode))
                {
                    slot.ProductCode = null;
                    slot.StockLevel = 0;
                }
                return new RemoveProductResponse { Result = RemoveProductResponseResult.Success };
            });

        public Task<GetProductResponse> GetProductAsync(GetProductRequest request)
            => Run(false, s =>
            {
                Product p = FindProduct(s, request.ProductCode);
                return p == null
                    ? new GetProductResponse { Result = GetProductResponseResult.ProductNotFound, ErrorMessage = $"Product {request.ProductCode} not found." }
                    : new GetProductResponse { Product = p, Result = GetProductResponseResult.Success };
            });

        public Task<GetProductsResponse> GetProductsAsync(GetProductsRequest request)
            => Run(false, s => new GetProductsResponse
            {
                Products = s.Products.ToArray(),
                Result = GetProductsResponseResult.Success,
            });

        // ---- product categories ----

        public Task<AddProductCategoryResponse> AddProductCategoryAsync(AddProductCategoryRequest request)
            => Run(true, s =>
            {
                ProductCategoryBase c = request.ProductCategory;
                if (s.Categories.Any(x => x.Id == c.Id))
                    return new AddProductCategoryResponse { Result = AddProductCategoryResponseResult.ProductCategoryAlreadyExists, ErrorMessage = $"Product category {c.Id} already exists." };
                s.Categories.Add(c);
                return new AddProductCategoryResponse { Result = AddProductCategoryResponseResult.Success };
            });

        public Task<UpdateProductCategoryResponse> UpdateProductCategoryAsync(UpdateProductCategoryRequest request)
            => Run(true, s =>
            {
                ProductCategoryBase c = request.ProductCategory;
                ProductCategoryBase existing = s.Categories.FirstOrDefault(x => x.Id == c.Id);
                if (existing == null)
                    return new UpdateProductCategoryResponse { Result = UpdateProductCategoryResponseResult.ProductCategoryNotFound, ErrorMessage = $"Product category {c.Id} not found." };
                existing.Name = c.Name;
                return new UpdateProductCategoryResponse { Result = UpdateProductCategoryResponseResult.Success };
            });

        public Task<GetProductCategoryResponse> GetProductCategoryAsync(GetProductCategoryRequest request)
            => Run(false, s =>
            {
                ProductCategoryBase c = s.Categories.FirstOrDefault(x => x.Id == request.ProductCategoryId);
                return c == null
                    ? new GetProductCategoryResponse { Result = GetProductCategoryResponseResult.ProductCategoryNotFound, ErrorMessage = $"Product category {request.ProductCategoryId} not found." }
                    : new GetProductCategoryResponse { ProductCategory = c, Result = GetProductCategoryResponseResult.Success };
            });

        // ---- product media files ----

        public Task<AddProductMediaFileResponse> AddProductMediaFileAsync(AddProductMediaFileRequest request)
            => Run(true, s =>
            {
                if (FindProduct(s, request.ProductCode) == null)
                    return new AddProductMediaFileResponse { Result = AddProductMediaFileResponseResult.ProductNotFound, ErrorMessage = $"Product {request.ProductCode} not found." };
                CompactMediaFile f = request.MediaFile;
                if (s.MediaFiles.Any(m => m.ProductCode == request.ProductCode && m.Filename == f.Filename))
                    return new AddProductMediaFileResponse { Result = AddProductMediaFileResponseResult.MediaFileAlreadyExists, ErrorMessage = $"Product {request.ProductCode} already has media file {f.Filename}." };
                int id = s.NextMediaFileId++;
                s.MediaFiles.Add(new MediaFileEntry { Id = id, ProductCode = request.ProductCode, Filename = f.Filename, Type = f.Type });
                return new AddProductMediaFileResponse { MediaFileId = id, Result = AddProductMediaFileResponseResult.Success };
            });

        public Task<GetProductMediaFilesResponse> GetProductMediaFilesAsync(GetProductMediaFilesRequest request)
            => Run(false, s =>
            {
                if (FindProduct(s, request.ProductCode) == null)
                    return new GetProductMediaFilesResponse { Result = GetProductMediaFilesResponseResult.ProductNotFound, ErrorMessage = $"Product {request.ProductCode} not found." };
                return new GetProductMediaFilesResponse
                {
                    MediaFiles = s.MediaFiles.Where(m => m.ProductCode == request.ProductCode)
                        .Select(m => new CompactMediaFile { Id = m.Id, Filename = m.Filename, Type = m.Type }).ToArray(),
                    Result = GetProductMediaFilesResponseResult.Success,
                };
            });

        // ---- planogram ----

        public Task<GetPlanogramResponse> GetPlanogramAsync(GetPlanogramRequest request)
            => Run(false, s => new GetPlanogramResponse
            {
                Slots = s.Planogram.OrderBy(x => x.SlotNumber).ToArray(),
                Result = GetPlanogramResponseResult.Success,
            });

        public Task<SetPlanogramResponse> SetPlanogramAsync(SetPlanogramRequest request)
            => Run(true, s =>
            {
                PlanogramSlot[] slots = request.Slots ?? Array.Empty<PlanogramSlot>();
                PlanogramSlot unknown = slots.FirstOrDefault(x => !string.IsNullOrEmpty(x.ProductCode) && FindProduct(s, x.ProductCode) == null);
                if (unknown != null)
                    return new SetPlanogramResponse { Result = SetPlanogramResponseResult.ProductNotFound, ErrorMessage = $"Slot {unknown.SlotNumber} names unknown product {unknown.ProductCode}." };
                s.Planogram = slots.ToList();
                return new SetPlanogramResponse { Result = SetPlanogramResponseResult.Success };
            });

        // ---- operations the client service does not call ----

        public Task<GetProductByBarcodeResponse> GetProductByBarcodeAsync(GetProductByBarcodeRequest request) => NotSupported<GetProductByBarcodeResponse>("GetProductByBarcode");
        public Task<GetProductsAssignedToPlanogramResponse> GetProductsAssignedToPlanogramAsync(GetProductsAssignedToPlanogramRequest request) => NotSupported<GetProductsAssignedToPlanogramResponse>("GetProductsAssignedToPlanogram");
        public Task<UpdatePlanogramProductResponse> UpdatePlanogramProductAsync(UpdatePlanogramProductRequest request) => NotSupported<UpdatePlanogramProductResponse>("UpdatePlanogramProduct");
        public Task<GetProductPriceResponse> GetProductPriceAsync(GetProductPriceRequest request) => NotSupported<GetProductPriceResponse>("GetProductPrice");
        public Task<AskToDownloadProductMediaResponse> AskToDownloadProductMediaAsync(AskToDownloadProductMediaRequest request) => NotSupported<AskToDownloadProductMediaResponse>("AskToDownloadProductMedia");
        public Task<AssignProductCategoriesResponse> AssignProductCategoriesAsync(AssignProductCategoriesRequest request) => NotSupported<AssignProductCategoriesResponse>("AssignProductCategories");
        public Task<AskToDownloadCategoryIconResponse> AskToDownloadCategoryIconAsync(AskToDownloadCategoryIconRequest request) => NotSupported<AskToDownloadCategoryIconResponse>("AskToDownloadCategoryIcon");
        public Task<GetPendingPlanogramResponse> GetPendingPlanogramAsync(GetPendingPlanogramRequest request) => NotSupported<GetPendingPlanogramResponse>("GetPendingPlanogram");
        public Task<SchedulePendingPlanogramForActivationResponse> SchedulePendingPlanogramForActivationAsync(SchedulePendingPlanogramForActivationRequest request) => NotSupported<SchedulePendingPlanogramForActivationResponse>("SchedulePendingPlanogramForActivation");
        public Task<GetMachineConfigurationResponse> GetMachineConfigurationAsync(GetMachineConfigurationRequest request) => NotSupported<GetMachineConfigurationResponse>("GetMachineConfiguration");
        public Task<ValidateMachineConfigurationResponse> ValidateMachineConfigurationAsync(ValidateMachineConfigurationRequest request) => NotSupported<ValidateMachineConfigurationResponse>("ValidateMachineConfiguration");
        public Task<SetMachineIdResponse> SetMachineIdAsync(SetMachineIdRequest request) => NotSupported<SetMachineIdResponse>("SetMachineId");
        public Task<GetSystemInfoResponse> GetSystemInfoAsync(GetSystemInfoRequest request) => NotSupported<GetSystemInfoResponse>("GetSystemInfo");
        public Task<UpdateProductResponse> UpdateProductFromPogomatAsync(UpdateProductRequest request) => NotSupported<UpdateProductResponse>("UpdateProductFromPogomat");
        public Task<RemoveProductMediaFileResponse> RemoveProductMediaFileAsync(RemoveProductMediaFileRequest request) => NotSupported<RemoveProductMediaFileResponse>("RemoveProductMediaFile");
        public Task<GetTimeResponse> GetTimeAsync(GetTimeRequest request) => NotSupported<GetTimeResponse>("GetTime");
        public Task<RemoveProductCategoryResponse> RemoveProductCategoryAsync(RemoveProductCategoryRequest request) => NotSupported<RemoveProductCategoryResponse>("RemoveProductCategory");
        public Task<GetRemotingIdResponse> GetRemotingIdAsync(GetRemotingIdRequest request) => NotSupported<GetRemotingIdResponse>("GetRemotingId");
        public Task<bool> UpdatePricesAsync() => Task.FromResult(false);
        public Task<SetPlanogramActiveResponse> SetPlanogramActiveAsync(SetPlanogramActiveRequest request) => NotSupported<SetPlanogramActiveResponse>("SetPlanogramActive");
        public Task<SetCustomConfigSettingResponse> SetCustomConfigSettingAsync(SetCustomConfigSettingRequest request) => NotSupported<SetCustomConfigSettingResponse>("SetCustomConfigSetting");
        public Task<GetCustomConfigSettingResponse> GetCustomConfigSettingAsync(GetCustomConfigSettingRequest request) => NotSupported<GetCustomConfigSettingResponse>("GetCustomConfigSetting");
        public Task<SetDBSettingResponse> SetDBSettingAsync(SetDBSettingRequest request) => NotSupported<SetDBSettingResponse>("SetDBSetting");
        public Task<GetDBSettingResponse> GetDBSettingAsync(GetDBSettingRequest request) => NotSupported<GetDBSettingResponse>("GetDBSetting");
        public Task<GetCompactGuiDataResponse> GetCompactGuiDataAsync(GetCompactGuiDataRequest request) => NotSupported<GetCompactGuiDataResponse>("GetCompactGuiData");
        public Task<SetBundleDefinitionSetResponse> SetBundleDefinitionSetAsync(SetBundleDefinitionSetRequest request) => NotSupported<SetBundleDefinitionSetResponse>("SetBundleDefinitionSet");
        public Task<AddCommonMediaFileResponse> AddCommonMediaFileAsync(AddCommonMediaFileRequest request) => NotSupported<AddCommonMediaFileResponse>("AddCommonMediaFile");
        public Task<RemoveCommonMediaFileResponse> RemoveCommonMediaFileAsync(RemoveCommonMediaFileRequest request) => NotSupported<RemoveCommonMediaFileResponse>("RemoveCommonMediaFile");
        public Task<AskToDownloadCommonMediaResponse> AskToDownloadCommonMediaAsync(AskToDownloadCommonMediaRequest request) => NotSupported<AskToDownloadCommonMediaResponse>("AskToDownloadCommonMedia");
    }
}
