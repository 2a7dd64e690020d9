// Names the files use for packages that stand here under another name: Cxmt_Common is Cynenor_Common and
// CXMT_WebService is CYNENOR_WebService (the qualified uses, e.g. Cxmt_Common.Helper.AccessHelper).
global using Cxmt_Common = Cynenor_Common;
global using CXMT_WebService = CYNENOR_WebService;
// EnumClass.CommandSetting.X: the command enum's namespace, named from files that import only Cynenor_Common.
global using EnumClass = Cynenor_Common.EnumClass;
