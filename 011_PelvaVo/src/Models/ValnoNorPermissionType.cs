/*
 * Permission types with explicit codes. Admin is 199, and each area takes a block by hundreds,
 * such as Bills at 1000 and Invoices at 1100. Related permissions take the next units, such as
 * Customers at 1200 and CustomerLogs at 1201. No member is zero.
 */
namespace PelvaVo.Models;

public enum ValnoNorPermissionType
{
    Admin = 199,
    Bills = 1000,
    BusinessCosts = 1001,
    Invoices = 1100,
    Customers = 1200,
    CustomerLogs = 1201,
    Products = 1300,
    TempProducts = 1301,
    ProductDiscounts = 1302,
    ProductBarcodes = 1303,
    Inventory = 1400,
    BillTemplates = 1500,
    EstimateTemplates = 1600,
    Estimates = 1601,
    Images = 5200,
    Files = 5300,
    TasksBoards = 5400,
    TasksAdmin = 5401,
    Bookings = 5500,
    DataExplorer = 6000,
    DataExport = 6100,
    NamespaceConfig = 7000,
    CardReaderPairing = 8000,
    CardReaderCharge = 8001,
    CardReaderManagement = 8002,
    MeteredSessionsUsage = 9000,
    MeteredSessionPlans = 9001,
    ApiKeyManagement = 9002
}
