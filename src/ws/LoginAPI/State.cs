/*
 * Serialized state record, an id and a name; frmIncidents tags each state node with one.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.LoginAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class State
	{
		public string stateId;
		public string stateName;
	}
}
