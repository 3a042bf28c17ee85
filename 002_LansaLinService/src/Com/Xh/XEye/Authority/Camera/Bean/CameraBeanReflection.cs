#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Xh.XEye.Authority.Camera.Bean {

  /// <summary>Holder for reflection information generated from CameraBean.proto</summary>
  public static class CameraBeanReflection {

    #region Descriptor
    /// <summary>File descriptor for CameraBean.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // After type initialization finishes, this returns the same instance on every call, because
      // nothing else assigns the field.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor is the only code here that assigns this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once per application domain. If it throws, every later use of
    /// this type fails with TypeInitializationException.
    /// </summary>
    static CameraBeanReflection() {
      // The pieces are joined and decoded as one string into a serialized descriptor of the .proto
      // file. Malformed Base64 would make FromBase64String throw FormatException inside type
      // initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChBDYW1lcmFCZWFuLnByb3RvEiFjb20ueGgueEV5ZS5hdXRob3JpdHkuY2Ft",
            "ZXJhLmJlYW4i/gQKCkNhbWVyYUJlYW4SCgoCaWQYASABKAkSEgoKY2FtZXJh",
            "Q29kZRgCIAEoCRISCgpjYW1lcmFOYW1lGAMgASgJEg8KB3VzZVR5cGUYBCAB",
            "KAUSDwoHR0JfQ09ERRgFIAEoCRIKCgJQWBgGIAEoARIKCgJQWRgHIAEoARIS",
            "CgpjYW1lcmFUeXBlGAggASgJEhYKDmNhbWVyYXR5cGVkZXNjGAkgASgJEg0K",
            "BWlzUFRaGAogASgFEhQKDGNhbWVyYXN0YXR1cxgLIAEoBRITCgttYlBsYXlU",
            "aW1lcxgMIAEoBRIRCglhbGlhc25hbWUYDSABKAkSDwoHbmV0VHlwZRgOIAEo",
            "CRIXCg9jb25zdGNhdGVnb3J5aWQYDyABKAUSFQoNY2FtZXJhcXVhbGl0eRgQ",
            "IAEoBRINCgVvcmdpZBgRIAEoCRIUCgxuZXRUeXBlX0Rlc2MYEiABKAkSDwoH",
            "b3JnTmFtZRgTIAEoCRIMCgRuYW1lGBQgASgJEhQKDGRldmljZUNoYW5JZBgV",
            "IAEoCRIRCgljaGFubmVsaWQYFiABKAkSDwoHZHZydHlwZRgXIAEoCRIVCg1D",
            "YW1lcmFBZGRyZXNzGBggASgJEg8KB3BvaW5hbWUYGSABKAkSEwoLcmVjb3Jk",
            "X3R5cGUYGiABKAUSEwoLcGxhdGZvcm1faWQYGyABKAkSDwoHdHdpbnNpZBgc",
            "IAEoCRIRCgltZGV2X3R5cGUYHSABKAUSDwoHb3JnY29kZRgeIAEoCRITCgtk",
            "ZXZfdHlwZV9pZBgfIAEoBRIYChBjYW1lcmFwb2xpY2V0eXBlGCAgASgFEhQK",
            "DGxvY2F0aW9udHlwZRghIAEoCSK7AQoMUGxhdGZvcm1CZWFuEgoKAmlkGAEg",
            "ASgJEgwKBG5hbWUYAiABKAkSDAoEY29kZRgDIAEoCRILCgNwaWQYBCABKAkS",
            "DQoFb3JnaWQYBSABKAkSEAoIb3JkZXJrZXkYBiABKAUSDQoFY291bnQYByAB",
            "KAUSEwoLb25saW5lQ291bnQYCCABKAUSDQoFbGV2ZWwYCSABKAUSEQoJbWRl",
            "dl90eXBlGAogASgFEg8KB3BvbHlnb24YCyABKAkimAEKClBhZ2VSZXN1bHQS",
            "DQoFdG90YWwYASABKBISOwoEbGlzdBgCIAMoCzItLmNvbS54aC54RXllLmF1",
            "dGhvcml0eS5jYW1lcmEuYmVhbi5DYW1lcmFCZWFuEg8KB3BhZ2VOdW0YAyAB",
            "KAUSEAoIcGFnZVNpemUYBCABKAUSDQoFcGFnZXMYBSABKAUSDAoEc2l6ZRgG",
            "IAEoBSK6AQoQUGxhdGZvclJldHVybk1zZxIPCgdyZXRDb2RlGAEgASgJEkEK",
            "CnBhZ2VSZXN1bHQYAiABKAsyLS5jb20ueGgueEV5ZS5hdXRob3JpdHkuY2Ft",
            "ZXJhLmJlYW4uUGFnZVJlc3VsdBJFCgxwbGF0Zm9ybUxpc3QYAyADKAsyLy5j",
            "b20ueGgueEV5ZS5hdXRob3JpdHkuY2FtZXJhLmJlYW4uUGxhdGZvcm1CZWFu",
            "EgsKA21zZxgEIAEoCUI5CiFjb20ueGgueEV5ZS5hdXRob3JpdHkuY2FtZXJh",
            "LmJlYW5CFFBsYXRmb3JSZXR1cm5Nc2dCZWFuYgZwcm90bzM="));
      // The empty array means the file declares no dependencies, and the leading null means it has
      // no top-level enums. Each inner entry pairs a message type with its parser and property
      // names. The four trailing nulls mean it has no oneofs, nested enums, extensions or nested
      // types. Entries must follow the descriptor's message order and name arrays its field order,
      // or reflection maps fields to the wrong properties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Xh.XEye.Authority.Camera.Bean.CameraBean), global::Com.Xh.XEye.Authority.Camera.Bean.CameraBean.Parser, new[]{ "Id", "CameraCode", "CameraName", "UseType", "GBCODE", "PX", "PY", "CameraType", "Cameratypedesc", "IsPTZ", "Camerastatus", "MbPlayTimes", "Aliasname", "NetType", "Constcategoryid", "Cameraquality", "Orgid", "NetTypeDesc", "OrgName", "Name", "DeviceChanId", "Channelid", "Dvrtype", "CameraAddress", "Poiname", "RecordType", "PlatformId", "Twinsid", "MdevType", "Orgcode", "DevTypeId", "Camerapolicetype", "Locationtype" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Xh.XEye.Authority.Camera.Bean.PlatformBean), global::Com.Xh.XEye.Authority.Camera.Bean.PlatformBean.Parser, new[]{ "Id", "Name", "Code", "Pid", "Orgid", "Orderkey", "Count", "OnlineCount", "Level", "MdevType", "Polygon" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Xh.XEye.Authority.Camera.Bean.PageResult), global::Com.Xh.XEye.Authority.Camera.Bean.PageResult.Parser, new[]{ "Total", "List", "PageNum", "PageSize", "Pages", "Size" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Xh.XEye.Authority.Camera.Bean.PlatforReturnMsg), global::Com.Xh.XEye.Authority.Camera.Bean.PlatforReturnMsg.Parser, new[]{ "RetCode", "PageResult", "PlatformList", "Msg" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
