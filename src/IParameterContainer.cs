/*
 * Block container listing its Parameters and looking one up by string id.
 */
using System.Collections.Generic;

namespace GameFlow
{
	public interface IParameterContainer : IBlockContainer
	{
		List<Parameter> GetParameters();
		Parameter GetParameter(string id);
	}
}
