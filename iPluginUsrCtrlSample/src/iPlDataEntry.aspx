<%@ Page language="c#" Codebehind="iPluginUsrCtrlSample/iPlDataEntry.aspx.cs" AutoEventWireup="false" Inherits="iPluginUsrCtrlSample.iPlDataEntry" %>
<HTML>
	<HEAD>
		<title>iPlDataEntry</title>
		<script language="javascript">
		function iPluginEnable()
		{
			IPlugin1.Enabled = true;
		}
		function iPluginDisable()
		{
			IPlugin1.Enabled = false;
		}
		</script>
	</HEAD>
	<body onload="InitIPlugin()">
		<form id="frmData" method="post" runat="server">
			<asp:Label id="ErrorMsg" runat="server"></asp:Label>
			<OBJECT id="IPlugin1" codeBase="./IE/CAB/iPlugin.Cab" height="0" width="0" VIEWASTEXT></OBJECT>
			<asp:Literal id="ltrFontInstallerObjTag" runat="server"></asp:Literal>
			<TABLE>
				<TR>
					<TD>Name</TD>
					<TD><asp:TextBox id="txtName" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD>Address</TD>
					<TD><asp:TextBox id="txtAddress" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD>Taluka</TD>
					<TD><asp:TextBox id="txtTaluka" runat="server"></asp:TextBox></TD>
				</TR>
			</TABLE>
			<asp:Button id="Button1" runat="server" Text="Submit"></asp:Button>
		</form>
	</body>
</HTML>
