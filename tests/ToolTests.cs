// J42 tank stat sheet.
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
	[Fact]
	public void J42_Stat_sheet_is_read_through_ODBC_into_one_record_per_tank()
	{
		var load = new GameObject("EX_Load").AddComponent<EX_Load>();
		load.EX_sj = EngineHost.Prefab("EX_SHUJU").AddComponent<EX_ShuJu>();
		var reader = new GameObject("EXCELREADER").AddComponent<EXCELREADER>();
		load.EX_load_ex = reader;
		reader.EX_load = load;
		reader.aa = 3;
		EngineHost.Step(2);

		Assert.Equal(10, load.EX_SJ0.Count(s => s != null));
		var third = load.Get_EX_SJ(3);
		Assert.Equal("Tank3", third.EX_SJ_Name);
		Assert.Equal("Tank3", reader.E_name);
		Assert.Equal(1100, third.EX_SJ_Life_Basic);
		Assert.Equal(45, third.EX_SJ_LV_Life);
		Assert.Equal(35, third.EX_SJ_QH_Life);
		Assert.Same(load.transform, third.transform.parent);
		Assert.Empty(EngineHost.Exceptions);
	}
}
