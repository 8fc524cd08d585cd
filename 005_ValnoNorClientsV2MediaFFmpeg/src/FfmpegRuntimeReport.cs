/*
 * Loads the FFmpeg native libraries and reports the loaded runtime to the log. Emit registers the
 * libraries and reads the versions and the configure string. It logs a hash prefix and the length
 * at info level, and the full configure text only at debug. It then looks up each catalog encoder
 * for the current runtime, adds pixel formats for those found, logs one row per encoder, and runs
 * a field round-trip check. Native load exceptions become an error result instead of escaping.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

// The loaded runtime, reported once at startup: version, the configure flag dump, and every catalog lookup.
public sealed record FfmpegRuntimeInfo(string Directory, IReadOnlyDictionary<string, string> Files, string AvutilVersion, string AvcodecVersion, string VersionInfo, string ConfigurationSha256, int ConfigurationLength);

// One catalog lookup for the inventory.
internal readonly record struct EncoderInventoryRow(string Name, string LookupName, bool Found, string HwDevice, string PixFmts);

public static class FfmpegRuntimeReport
{
    public static Result<FfmpegRuntimeInfo,string> Emit(ICtLogger logger)
    {
        // Returns before any native call is made, so a missing install fails without touching
        // FFmpeg.
        if (!FfmpegNativeLibrary.BinariesPresent) { logger.LogError(null,"FFmpeg binaries not present",new() { ["reason"]="FFmpeg binaries not present" },"media.ffmpeg.runtime",16210); return new("FFmpeg binaries not present",16210); }
        try
        {
            FfmpegNativeLibrary.Register(); FfmpegLogBridge.Attach(logger);
            IReadOnlyDictionary<string,string> files=FfmpegNativeLibrary.LoadedFiles();
            string avutil=VersionText(AvNative.avutil_version()),avcodec=VersionText(AvNative.avcodec_version()),info=ReadUtf8(AvNative.av_version_info()),configuration=ReadUtf8(AvNative.avcodec_configuration());
            string prefix=ConfigurationPrefix(configuration);
            FfmpegRuntimeInfo result=new(AppContext.BaseDirectory,files,avutil,avcodec,info,prefix,configuration.Length);
            logger.LogInfo("FFmpeg runtime {0} avcodec {1}",new object[]{info,avcodec},new()
            {
                ["dir"]=result.Directory,["files"]=string.Join(",",files.Values),["avutil"]=avutil,["avcodec"]=avcodec,["versionInfo"]=info,["configurationSha256"]=prefix,["configurationLength"]=configuration.Length
            },"media.ffmpeg.runtime");
            // The lambdas defer building the message and the dictionary that carries the full
            // configuration text.
            logger.LogDebugLazy(()=>"FFmpeg configuration",null,()=>new Dictionary<string,object?>{["configuration"]=configuration},"media.ffmpeg.runtime.configuration",0);
            IReadOnlyList<EncoderInventoryRow> inventory=BuildInventory(EncoderCatalog.CurrentRuntimeIdentifier(),Lookup);
            // Two passes: the first builds the rows, the second fills in the supported pixel formats.
            LogInventory(logger,FillPix(inventory));
            CheckFramerate(logger);
            return new(result);
        }
        catch(Exception exception) when(exception is DllNotFoundException or BadImageFormatException or EntryPointNotFoundException)
        {
            // AsLoadResult maps the exception to an error text and a debug code. Both are used in
            // the log entry and in the returned result.
            Result<bool,string> load=FfmpegNativeLibrary.AsLoadResult(exception);
            logger.LogError(exception,load.Error,null,"media.ffmpeg.runtime",load.DebugCode);
            return new(load.Error,load.DebugCode);
        }
    }
    // Catalog order for a target. Pure; exposed for tests.
    internal static IReadOnlyList<EncoderInventoryRow> BuildInventory(string runtimeIdentifier,Func<string,bool> lookupFound)
    {
        List<EncoderInventoryRow> rows=[];
        // Found comes from the injected lookup on the catalog lookup name, which may differ from
        // the display name. A null HwDevice becomes an empty string.
        foreach(EncoderCandidate candidate in EncoderCatalog.OrderFor(runtimeIdentifier)) { string lookup=EncoderCatalog.LookupName(candidate); rows.Add(new(candidate.Name,lookup,lookupFound(lookup),candidate.HwDevice??"","")); }
        return rows;
    }
    // Logs the inventory. A missing codec is an ERROR row so a release log alone diagnoses a stripped build.
    internal static void LogInventory(ICtLogger logger,IReadOnlyList<EncoderInventoryRow> rows)
    {
        foreach(EncoderInventoryRow row in rows)
        {
            Dictionary<string,object?> data=new()
            {
                ["name"]=row.Name,["lookupName"]=row.LookupName,["found"]=row.Found,["pixFmts"]=row.PixFmts,["hwDevice"]=row.HwDevice
            };
            if(!row.Found) logger.LogError(null,row.Name+" was not in this FFmpeg build",data,"media.ffmpeg.encoder.inventory.missing");
            else logger.LogInfo("Encoder {0} lookup {1}",new object[]{row.Name,row.LookupName},data,"media.ffmpeg.encoder.inventory");
        }
    }
    /// <summary>
    /// Splits one integer into major, minor and micro. For example, 0x3A0364 gives 58.3.100. The
    /// major part is not masked, so every bit above the low 16 belongs to it.
    /// </summary>
    internal static string VersionText(uint packed)=>(packed>>16)+"."+((packed>>8)&0xFF)+"."+(packed&0xFF);
    private static bool Lookup(string name)=>AvNative.avcodec_find_encoder_by_name(name)!=nint.Zero;
    private static IReadOnlyList<EncoderInventoryRow> FillPix(IReadOnlyList<EncoderInventoryRow> rows)
    {
        List<EncoderInventoryRow> filled=new(rows.Count);
        foreach(EncoderInventoryRow row in rows)
        {
            string pix="";
            // The encoder is looked up again by name. Rows that were not found, or whose lookup
            // now fails, keep an empty list.
            if(row.Found) { nint codec=AvNative.avcodec_find_encoder_by_name(row.LookupName); if(codec!=nint.Zero) pix=PixFmts(codec); }
            filled.Add(row with { PixFmts=pix });
        }
        return filled;
    }
    private static string PixFmts(nint codec)
    {
        // No codec context is passed. A failing call, a null list or a non-positive count all give
        // an empty string.
        if(AvNative.avcodec_get_supported_config(nint.Zero,codec,0,0,out nint list,out int count)<0||list==nint.Zero||count<=0) return "";
        // At most 12 entries are read, each a 4-byte integer that is turned into a name. Null or
        // empty names are skipped.
        int take=Math.Min(count,12); List<string> names=new(take);
        for(int i=0;i<take;i++)
        {
            nint pointer=AvNative.av_get_pix_fmt_name(Marshal.ReadInt32(list,i*4)); string? name=pointer==nint.Zero?null:Marshal.PtrToStringUTF8(pointer);
            if(!string.IsNullOrEmpty(name)) names.Add(name);
        }
        return string.Join(",",names);
    }
    private static void CheckFramerate(ICtLogger logger)
    {
        // The context is allocated with no codec. If the allocation fails, the check is skipped
        // without logging.
        nint context=AvNative.avcodec_alloc_context3(nint.Zero); if(context==nint.Zero) return;
        try
        {
            // Writes 15 and 1 at two fixed offsets and reads them back. A different value read
            // back is logged as an ABI mismatch.
            Marshal.WriteInt32(context,100,15); Marshal.WriteInt32(context,104,1);
            int num=Marshal.ReadInt32(context,100),den=Marshal.ReadInt32(context,104);
            if(num!=15||den!=1) logger.LogError(null,"FFmpeg framerate offset mismatch",new() { ["expected"]="15/1",["num"]=num,["den"]=den,["offset"]=100 },"media.ffmpeg.abi.mismatch");
        }
        finally { AvNative.avcodec_free_context(ref context); }
    }
    private static string ReadUtf8(nint pointer)=>pointer==nint.Zero?"":Marshal.PtrToStringUTF8(pointer)??"";
    /// <summary>
    /// The hex is uppercase, and its first 12 characters cover 6 bytes of the digest.
    /// ConfigurationSha256 holds only this prefix.
    /// </summary>
    private static string ConfigurationPrefix(string configuration)=>Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(configuration)))[..12];
}
