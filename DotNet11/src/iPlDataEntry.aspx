<%@ Page language="c#" Codebehind="iPluginUsrCtrlSample/iPlDataEntry.aspx.cs" AutoEventWireup="false" Inherits="iPluginUsrCtrlSample.iPlDataEntry" %>
<%@ Register TagPrefix="cc1" Namespace="Com.Pelrerio.Gist.iPlugin" Assembly="Com.Pelrerio.Gist.iPlugin" %>
<HTML>
	<HEAD>
		<title>iPlDataEntry</title>
	</HEAD>
	<body>
		<form id="frmData" method="post" runat="server">
			<asp:Label id="ErrorMsg" runat="server"></asp:Label>
			<cc1:iPluginCtrl id="IPluginCtrl2" runat="server" CABPATH="./IE/CAB/" LPKPATH="./IE/" ControlsToEnable="txtName,txtAddress,txtTaluka" iPlugin="Devanagari,Inscript,CapsLock"></cc1:iPluginCtrl>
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
