<%@ Page language="c#" Codebehind="iPluginUsrCtrlSample/Sample.aspx.cs" AutoEventWireup="false" Inherits="iPluginUsrCtrlSample.Sample" %>
<HTML>
	<HEAD>
		<title>Sample</title>
	</HEAD>
	<body>
		<form action="iPlDataEntry.aspx" method="get">
			Language <input type="text" name="Scripts" value="Devanagari">
			Keyboard <input type="text" name="kbdType" value="INSCRIPT">
			<input type="submit" value="Data Entry">
		</form>
	</body>
</HTML>
