// Message and data types of the VMF 2.8.7 contract (IVmfDataService in Vmf_v287_reference.cs).
// Members only where ConnectTools or the VMF stand-in use them.
namespace VmfDataServiceV287Reference {
    [System.Runtime.Serialization.DataContractAttribute(Name="Response", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class Response {
        /// <summary>
        /// Every type here that derives from Response inherits ErrorMessage. DataContractSerializer
        /// writes base-type members before derived ones, so ErrorMessage precedes Result in the
        /// XML. It stays null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCategoryBase", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/DTO")]
    public partial class ProductCategoryBase {
        /// <summary>
        /// Id is a non-nullable int, so it reads as 0 when the element is missing; an absent Id
        /// cannot be told apart from an Id of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        /// <summary>
        /// Name is null when not sent. Together with Id it forms the whole category payload of the
        /// add, get and update category messages below.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Product", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/DTO")]
    public partial class Product {
        /// <summary>
        /// Products are named by this text key: the get, remove and media-file requests and
        /// PlanogramSlot all identify a product by this string. This Product shares its class name
        /// with DrasaRex.Client.Service.Library.Product, so code importing both namespaces must
        /// qualify one of them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        /// <summary>
        /// A decimal keeps exact fractional prices such as 1.10, with no binary floating-point
        /// rounding, when serialized and read back.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Price { get; set; }
        /// <summary>
        /// CategoryIds is null when the element is absent but an empty array when sent as an empty
        /// element, so readers need to handle both cases.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] CategoryIds { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PlanogramSlot", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/DTO")]
    public partial class PlanogramSlot {
        /// <summary>
        /// SlotNumber is a plain int; this type enforces no range or uniqueness on it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SlotNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
        /// <summary>
        /// Nothing in this type relates StockLevel to MaxStockLevel, so a slot with StockLevel 12
        /// and MaxStockLevel 10 still serializes as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StockLevel { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxStockLevel { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentVersion", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/DTO")]
    public partial class ComponentVersion {
        /// <summary>
        /// Name identifies the component that Version describes; GetVersionsResponse returns an
        /// array of these pairs.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        /// <summary>
        /// Version is text rather than System.Version, so an ordinal comparison puts "2.10" before
        /// "2.9" because '1' sorts before '9'. Compare parsed numeric parts, not the strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddCommonMediaFileRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddCommonMediaFileRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductCategoryRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductCategoryRequest {
        /// <summary>
        /// ProductCategory is the only member of the request, so when it is left null the request
        /// carries no category at all.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProductCategoryBase ProductCategory { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductCategoryResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductCategoryResponse : Response {
        /// <summary>
        /// Result is the outcome code; read it together with the inherited ErrorMessage, which
        /// carries any text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddProductCategoryResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// With no explicit values, Success is 0, ProductCategoryAlreadyExists is 1 and Failure is 2.
    /// Because 0 is Success, a response whose Result element is missing deserializes as Success.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductCategoryResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum AddProductCategoryResponseResult {
        /// <summary>
        /// EnumMember without a Value puts the member name itself in the XML, so renaming a member
        /// changes the text the other side must accept. The same applies to every enum member in
        /// this contract.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductCategoryAlreadyExists,
        /// <summary>
        /// Failure has the value 2. Inserting a member above it would shift its numeric value in
        /// code and in any stored integers, while its serialized name would stay the same.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductMediaFileRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductMediaFileRequest {
        /// <summary>
        /// ProductCode is the string key of the product that the file in MediaFile is attached to.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
        /// <summary>
        /// MediaFile uses the same CompactMediaFile type that GetProductMediaFilesResponse returns
        /// in its MediaFiles array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompactMediaFile MediaFile { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductMediaFileResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductMediaFileResponse : Response {
        /// <summary>
        /// MediaFileId is an int, so it is 0 when the element is absent; check Result before
        /// relying on it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MediaFileId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddProductMediaFileResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// The four outcomes are Success 0, ProductNotFound 1, MediaFileAlreadyExists 2 and Failure 3.
    /// A missing Result again reads as Success.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductMediaFileResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum AddProductMediaFileResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MediaFileAlreadyExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AddProductRequest {
        /// <summary>
        /// The request carries a whole Product: code, name, price and category ids.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Product Product { get; set; }
    }
    
    public partial class AddProductResponse {
        /// <summary>
        /// Result is the outcome of adding a product, one of the three AddProductResponseResult
        /// values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddProductResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// The values are Success 0, ProductAlreadyExists 1 and Failure 2. This enum has the same
    /// layout as the category enum but is a separate type, so values of the two cannot be compared
    /// without casts.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProductResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum AddProductResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductAlreadyExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadCategoryIconRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadCategoryIconRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadCategoryIconResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadCategoryIconResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadCommonMediaRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadCommonMediaRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadProductMediaRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadProductMediaRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AskToDownloadProductMediaResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AskToDownloadProductMediaResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignProductCategoriesRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AssignProductCategoriesRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignProductCategoriesResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class AssignProductCategoriesResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApiVersionRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetApiVersionRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApiVersionResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetApiVersionResponse : Response {
        /// <summary>
        /// ApiVersion is plain text and is null if absent; the same string-comparison caution as
        /// ComponentVersion.Version applies.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApiVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetApiVersionResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// This enum has only two outcomes, with Success as the default value 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApiVersionResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetApiVersionResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCompactGuiDataRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetCompactGuiDataRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCompactGuiDataResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetCompactGuiDataResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCustomConfigSettingRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetCustomConfigSettingRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCustomConfigSettingResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetCustomConfigSettingResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetDBSettingRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetDBSettingRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetDBSettingResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetDBSettingResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMachineConfigurationRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetMachineConfigurationRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMachineConfigurationResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetMachineConfigurationResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMachineIdRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetMachineIdRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMachineIdResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetMachineIdResponse : Response {
        /// <summary>
        /// MachineId is a string and reads as null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetMachineIdResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1, so an unset Result means Success.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMachineIdResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetMachineIdResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPendingPlanogramRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetPendingPlanogramRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPendingPlanogramResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetPendingPlanogramResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPlanogramRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetPlanogramRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPlanogramResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetPlanogramResponse : Response {
        /// <summary>
        /// Slots uses the same PlanogramSlot type that SetPlanogramRequest sends, so slots read
        /// here have the shape a planogram write takes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PlanogramSlot[] Slots { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetPlanogramResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPlanogramResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetPlanogramResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductByBarcodeRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductByBarcodeRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductByBarcodeResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductByBarcodeResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductCategoryRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductCategoryRequest {
        /// <summary>
        /// ProductCategoryId is a numeric key like ProductCategoryBase.Id, whereas product requests
        /// use the string ProductCode.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductCategoryId { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductCategoryResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductCategoryResponse : Response {
        /// <summary>
        /// ProductCategory is a reference type, so it is null when the element is absent; check
        /// Result before reading it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProductCategoryBase ProductCategory { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetProductCategoryResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductCategoryNotFound is value 1, between Success (0) and Failure (2).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductCategoryResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetProductCategoryResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductCategoryNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductMediaFilesRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductMediaFilesRequest {
        /// <summary>
        /// ProductCode is the code of the product whose media files are requested.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductMediaFilesResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductMediaFilesResponse : Response {
        /// <summary>
        /// MediaFiles is null when the element is absent and empty when sent empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompactMediaFile[] MediaFiles { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetProductMediaFilesResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// The values are Success 0, ProductNotFound 1 and Failure 2.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductMediaFilesResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetProductMediaFilesResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductPriceRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductPriceRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductPriceResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductPriceResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductRequest {
        /// <summary>
        /// ProductCode is the same string key used by RemoveProductRequest and the media-file
        /// requests.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductResponse : Response {
        /// <summary>
        /// Product is a reference type and reads as null when the element is absent, so check
        /// Result before dereferencing it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Product Product { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetProductResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductNotFound is the middle value, 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetProductResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsAssignedToPlanogramRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductsAssignedToPlanogramRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsAssignedToPlanogramResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductsAssignedToPlanogramResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductsRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetProductsResponse : Response {
        /// <summary>
        /// Products returns all products in one array, each carrying ProductCode, Name, Price and
        /// CategoryIds; it is null if the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Product[] Products { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetProductsResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetProductsResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRemotingIdRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetRemotingIdRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRemotingIdResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetRemotingIdResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSystemInfoRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetSystemInfoRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSystemInfoResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetSystemInfoResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTimeRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetTimeRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTimeResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetTimeResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionsRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetVersionsRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionsResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class GetVersionsResponse : Response {
        /// <summary>
        /// Versions holds one ComponentVersion per element, each a name with a text version.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ComponentVersion[] Versions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GetVersionsResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionsResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum GetVersionsResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateMachineRebootRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class InitiateMachineRebootRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateMachineRebootResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class InitiateMachineRebootResponse : Response {
        /// <summary>
        /// Besides the inherited ErrorMessage, the outcome code is the only data in this response.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InitiateMachineRebootResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateMachineRebootResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum InitiateMachineRebootResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateUiRestartRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class InitiateUiRestartRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateUiRestartResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class InitiateUiRestartResponse : Response {
        /// <summary>
        /// As with the reboot response, this code and ErrorMessage are the whole payload.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InitiateUiRestartResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// Success is 0 and Failure is 1.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="InitiateUiRestartResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum InitiateUiRestartResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveCommonMediaFileRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveCommonMediaFileRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductCategoryRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductCategoryRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductCategoryResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductCategoryResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductMediaFileRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductMediaFileRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductMediaFileResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductMediaFileResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductRequest {
        /// <summary>
        /// ProductCode is the same string key GetProductRequest uses to name a product.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class RemoveProductResponse : Response {
        /// <summary>
        /// Result reports whether the removal succeeded, as one of the three
        /// RemoveProductResponseResult values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RemoveProductResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductNotFound is 1, between Success (0) and Failure (2).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveProductResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum RemoveProductResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SchedulePendingPlanogramForActivationRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SchedulePendingPlanogramForActivationRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SchedulePendingPlanogramForActivationResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SchedulePendingPlanogramForActivationResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBundleDefinitionSetRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetBundleDefinitionSetRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBundleDefinitionSetResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetBundleDefinitionSetResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetCustomConfigSettingRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetCustomConfigSettingRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetCustomConfigSettingResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetCustomConfigSettingResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDBSettingRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetDBSettingRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDBSettingResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetDBSettingResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetMachineIdRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetMachineIdRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetMachineIdResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetMachineIdResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlanogramActiveRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetPlanogramActiveRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlanogramActiveResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetPlanogramActiveResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlanogramRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetPlanogramRequest {
        /// <summary>
        /// The whole slot list is sent as one array, with each slot holding a slot number, a
        /// product code and two stock levels.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PlanogramSlot[] Slots { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlanogramResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class SetPlanogramResponse : Response {
        /// <summary>
        /// Result reports the planogram outcome as one of three values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SetPlanogramResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductNotFound (1) sits between Success (0) and Failure (2).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlanogramResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum SetPlanogramResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePlanogramProductRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdatePlanogramProductRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePlanogramProductResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdatePlanogramProductResponse : Response {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductCategoryRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdateProductCategoryRequest {
        /// <summary>
        /// ProductCategory carries the category Id and Name in the same ProductCategoryBase shape
        /// used when adding a category.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProductCategoryBase ProductCategory { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductCategoryResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdateProductCategoryResponse : Response {
        /// <summary>
        /// Result is one of the three UpdateProductCategoryResponseResult values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UpdateProductCategoryResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductCategoryNotFound is 1, between Success (0) and Failure (2).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductCategoryResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum UpdateProductCategoryResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductCategoryNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdateProductRequest {
        /// <summary>
        /// The request has no separate code field, so the ProductCode inside this Product is the
        /// only product identifier it carries.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Product Product { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class UpdateProductResponse : Response {
        /// <summary>
        /// Result is one of the three UpdateProductResponseResult values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UpdateProductResponseResult Result { get; set; }
    }
    
    /// <summary>
    /// ProductNotFound is 1, and Success remains the default 0 when Result is absent.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductResponseResult", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public enum UpdateProductResponseResult {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidateMachineConfigurationRequest", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class ValidateMachineConfigurationRequest {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidateMachineConfigurationResponse", Namespace="http://www.grassfish.com/2013/04/VmfClientApi/RR")]
    public partial class ValidateMachineConfigurationResponse : Response {
    }
}
