// Core.Factory and Core.Messages are imported by existing files but hold nothing they use; a
// namespace exists only while it holds a type, so each keeps one empty class.

namespace Core.Factory
{
	static class FactoryNamespacePlaceholder
	{
	}
}

namespace Core.Messages
{
	static class MessagesNamespacePlaceholder
	{
	}
}
