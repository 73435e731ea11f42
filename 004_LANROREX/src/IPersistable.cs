using System;

namespace LANROREX
{

	/* Interface to persistance format supported by MDP API */
	public interface IPersistable
	{
		/* retrieves information from file */
		bool LoadSelf(String pathFile);

		/* saves itself to file */
		bool SaveSelf(String pathFile);
	}
}
