/*
 * Internal factory that turns a message string into an IResponse.
 */
using System;

namespace LANROREX
{
	internal interface IFactoryOfResponse
	{
		IResponse CreateResponseFor(String message);
	}
}
