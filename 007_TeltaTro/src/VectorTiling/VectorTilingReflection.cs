#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace VectorTiling {

/// <summary>Holder for reflection information generated from Protos/VectorTiling.proto</summary>
public static partial class VectorTilingReflection {

  #region Descriptor
  /// <summary>
  /// The descriptor is ready on first access, because the runtime runs the static constructor
  /// before this getter.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static VectorTilingReflection() {
    // The text pieces are joined and Base64-decoded into the serialized file descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "Chhwcm90by9WZWN0b3JUaWxpbmcucHJvdG8SDFZlY3RvclRpbGluZyKUBAoE",
      "VGlsZRIoCgZsYXllcnMYAyADKAsyGC5WZWN0b3JUaWxpbmcuVGlsZS5MYXll",
      "chqXAQoFVmFsdWUSFAoMc3RyaW5nX3ZhbHVlGAEgASgJEhMKC2Zsb2F0X3Zh",
      "bHVlGAIgASgCEhQKDGRvdWJsZV92YWx1ZRgDIAEoARIRCglpbnRfdmFsdWUY",
      "BCABKAMSEgoKdWludF92YWx1ZRgFIAEoBBISCgpzaW50X3ZhbHVlGAYgASgS",
      "EhIKCmJvb2xfdmFsdWUYByABKAgaaAoHRmVhdHVyZRIKCgJpZBgBIAEoBBIQ",
      "CgR0YWdzGAIgAygNQgIQARIpCgR0eXBlGAMgASgOMhsuVmVjdG9yVGlsaW5n",
      "LlRpbGUuR2VvbVR5cGUSFAoIZ2VvbWV0cnkYBCADKA1CAhABGpwBCgVMYXll",
      "chIPCgd2ZXJzaW9uGA8gASgNEgwKBG5hbWUYASABKAkSLAoIZmVhdHVyZXMY",
      "AiADKAsyGi5WZWN0b3JUaWxpbmcuVGlsZS5GZWF0dXJlEgwKBGtleXMYAyAD",
      "KAkSKAoGdmFsdWVzGAQgAygLMhguVmVjdG9yVGlsaW5nLlRpbGUuVmFsdWUS",
      "DgoGZXh0ZW50GAUgASgNIj8KCEdlb21UeXBlEgsKB1VOS05PV04QABIJCgVQ",
      "T0lOVBABEg4KCkxJTkVTVFJJTkcQAhILCgdQT0xZR09OEANCAkgDYgZwcm90",
      "bzM="));
    // The empty array means the schema imports no other proto files. The nested type info pairs
    // each message class with its parser and property names. Those names must match the classes'
    // properties so that reflection can bind to them.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::VectorTiling.Tile), global::VectorTiling.Tile.Parser, new[]{ "Layers" }, null, new[]{ typeof(global::VectorTiling.Tile.Types.GeomType) }, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::VectorTiling.Tile.Types.Value), global::VectorTiling.Tile.Types.Value.Parser, new[]{ "StringValue", "FloatValue", "DoubleValue", "IntValue", "UintValue", "SintValue", "BoolValue" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::VectorTiling.Tile.Types.Feature), global::VectorTiling.Tile.Types.Feature.Parser, new[]{ "Id", "Tags", "Type", "Geometry" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::VectorTiling.Tile.Types.Layer), global::VectorTiling.Tile.Types.Layer.Parser, new[]{ "Version", "Name", "Features", "Keys", "Values", "Extent" }, null, null, null)})
        }));
  }
  #endregion

}

}
#endregion Designer generated code
