using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

/// <summary>
/// The game's protobuf model for its saved data (profile, bridges). protobuf-net v3 has no precompiler, so
/// this model hands every type on to the serializers protobuf-net builds at run time from the types'
/// [ProtoContract]/[ProtoMember] attributes (RuntimeTypeModel.Default). Nested members come back here
/// through the reader's and writer's model, and are handed on the same way.
/// </summary>
public class BridgeConstructorSerializer : TypeModel
{
	protected override ISerializer<T> GetSerializer<T>()
	{
		return RuntimeSerializer<T>.instance;
	}

	private static class RuntimeSerializer<T>
	{
		public static readonly ISerializer<T> instance = Lookup();

		private static ISerializer<T> Lookup()
		{
			// A reader over nothing, on the run-time model: its public GetSerializer<T>() asks that model.
			ProtoReader.State state = ProtoReader.State.Create(System.ReadOnlyMemory<byte>.Empty, RuntimeTypeModel.Default, null);
			try
			{
				return state.GetSerializer<T>();
			}
			finally
			{
				state.Dispose();
			}
		}
	}
}
