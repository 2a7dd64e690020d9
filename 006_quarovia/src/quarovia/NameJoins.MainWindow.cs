// Names the main window and the product-library panel use for classes that stand here under another name.
// PartsType (id, tname, ChildList): the product-library type tree node, LorriVo's TablePartsType.
global using PartsType = LorriVo.MotorFurnitureModel.TablePartsType;
// CXMT_Cache is the cache namespace CYNENOR_Cache (CXMT_Cache.SmartCache, CXMT_Cache.Cache_FileModel ...).
global using CXMT_Cache = CYNENOR_Cache;
// LoginData: the signed-in user the online login answers, BRIRIVIK's LoginResultModel.
global using LoginData = BRIRIVIK.Helper.LoginResultModel;
// CXMT_Page is the page namespace CYNENOR_Page (CXMT_Page.Enum_Page).
global using CXMT_Page = CYNENOR_Page;
// CXMT_BaseService is the engine/service namespace CYNENOR_BaseService (CXMT_BaseService.Service_Business...).
global using CXMT_BaseService = CYNENOR_BaseService;
