/*
 * Logger channels as flags, each a distinct power of two starting at 2. XmlEnum gives each
 * channel's key and DefaultValue its preset, which is off only for Alert and Debug.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Loggers
{
	[Flags()]
	public enum LoggerType
	{
		None = 0,
		[XmlEnum("logger:alert")] [DefaultValue(false)] Alert = 2,
		[XmlEnum("logger:debug")] [DefaultValue(false)] Debug = 4,
		[XmlEnum("logger:erro")] [DefaultValue(true)] Erro = 8,
		[XmlEnum("logger:info")] [DefaultValue(true)] Info = 16,
		[XmlEnum("logger:arq")] [DefaultValue(true)] Arq = 32,
		[XmlEnum("logger:con")] [DefaultValue(true)] Con = 64,
		[XmlEnum("logger:mem")] [DefaultValue(true)] Mem = 128,
		[XmlEnum("logger:err")] [DefaultValue(true)] Err = 256
	}
}
