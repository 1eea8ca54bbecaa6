// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.EventHandler, Core's EVENTHANDLER table):
// a row naming the method (CLASSNAME.METHODNAME) that ServerApplication.InvokeSpecificEvent calls.
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core
{
	public class EventHandler : Component, IEventHandler
	{
		private static SchemaTable _schemaTable;
		private readonly EventHandlerData _data = new EventHandlerData();

		public EventHandler()
		{
			m_sTableName = "EVENTHANDLER";
			KeyColumns.Add(new DBRef(m_sTableName, "HANDLERKEY"));
		}

		public int HandlerKey
		{
			get { return _data.HANDLERKEY; }
			set { SetColumn("HANDLERKEY", value); IsLoaded = false; }
		}

		public string HandlerDisplayName
		{
			get { AutoLoad(); return _data.HANDLERDISPLAYNAME; }
			set { SetColumn("HANDLERDISPLAYNAME", value); }
		}

		public string ClassName
		{
			get { AutoLoad(); return _data.CLASSNAME; }
			set { SetColumn("CLASSNAME", value); }
		}

		public string MethodName
		{
			get { AutoLoad(); return _data.METHODNAME; }
			set { SetColumn("METHODNAME", value); }
		}

		public override IComponentData UnderlyingDataStore
		{
			get { return _data; }
		}

		public static Result GetSchemaTable(out SchemaTable table)
		{
			if (_schemaTable == null)
			{
				SchemaTable schema = new SchemaTable { Name = "EVENTHANDLER", Owner = "Core", CommonID = "EventHandler", ProductFamily = "Core", HasNullRec = true, Moniker = "Welririx.Core.EventHandler", TableType = TableType.Base };
				foreach (string[] column in new[] { new[] { "HANDLERKEY", "HandlerKey", "I" }, new[] { "HANDLERDISPLAYNAME", "HandlerDisplayName", "V" }, new[] { "CLASSNAME", "ClassName", "V" }, new[] { "METHODNAME", "MethodName", "V" } })
					schema.Columns.Add(column[0], new SchemaColumn { Name = column[0], CommonID = column[1], DataType = column[2], ParentObject = schema, DefaultValue = "" });
				((SchemaColumn)schema.Columns["HANDLERKEY"]).Key = "PRIMARY";
				schema.PrimaryKeyColl.Add("HANDLERKEY");
				_schemaTable = schema;
			}
			table = _schemaTable;
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}

		public class EventHandlerData : ComponentData<EventHandlerData>
		{
			public int HANDLERKEY;
			public string HANDLERDISPLAYNAME;
			public string CLASSNAME;
			public string METHODNAME;

			public EventHandlerData() : base(4)
			{
			}

			protected override void Copy(EventHandlerData from, EventHandlerData to)
			{
				to.HANDLERKEY = from.HANDLERKEY;
				to.HANDLERDISPLAYNAME = from.HANDLERDISPLAYNAME;
				to.CLASSNAME = from.CLASSNAME;
				to.METHODNAME = from.METHODNAME;
			}
		}
	}
}
