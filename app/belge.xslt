<?xml version="1.0" encoding="utf-8"?>
<!-- A plain view of a UBL-TR e-invoice or e-despatch as HTML, for a GİB counter's XSLT file (Ayarlar). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
  xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
  xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
  exclude-result-prefixes="cac cbc">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/*">
    <html>
      <head>
        <meta charset="utf-8"/>
        <style>body{font-family:sans-serif;font-size:12px} table{border-collapse:collapse;width:100%;margin-top:8px} th,td{border:1px solid #888;padding:4px;text-align:left} .s{text-align:right}</style>
      </head>
      <body>
        <h2><xsl:value-of select="cbc:ProfileID"/> - BELGE <xsl:value-of select="cbc:ID"/></h2>
        <p>Tarih: <xsl:value-of select="cbc:IssueDate"/><br/>ETTN: <xsl:value-of select="cbc:UUID"/></p>
        <table>
          <tr><th>Gönderen</th><th>Alıcı</th></tr>
          <tr>
            <td><xsl:apply-templates select="cac:AccountingSupplierParty/cac:Party | cac:DespatchSupplierParty/cac:Party"/></td>
            <td><xsl:apply-templates select="cac:AccountingCustomerParty/cac:Party | cac:DeliveryCustomerParty/cac:Party"/></td>
          </tr>
        </table>
        <table>
          <tr><th>Sıra</th><th>Mal / Hizmet</th><th class="s">Miktar</th><th class="s">Tutar</th></tr>
          <xsl:for-each select="cac:InvoiceLine | cac:DespatchLine">
            <tr>
              <td><xsl:value-of select="cbc:ID"/></td>
              <td><xsl:value-of select="cac:Item/cbc:Name"/></td>
              <td class="s"><xsl:value-of select="cbc:InvoicedQuantity | cbc:DeliveredQuantity"/></td>
              <td class="s"><xsl:value-of select="cbc:LineExtensionAmount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:if test="cac:LegalMonetaryTotal">
          <p class="s"><b>ÖDENECEK <xsl:value-of select="cac:LegalMonetaryTotal/cbc:PayableAmount"/>
            <xsl:text> </xsl:text><xsl:value-of select="cac:LegalMonetaryTotal/cbc:PayableAmount/@currencyID"/></b></p>
        </xsl:if>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="cac:Party">
    <b><xsl:value-of select="cac:PartyName/cbc:Name"/></b><br/>
    <xsl:value-of select="cac:PartyIdentification/cbc:ID/@schemeID"/>: <xsl:value-of select="cac:PartyIdentification/cbc:ID"/><br/>
    <xsl:value-of select="cac:PostalAddress/cbc:StreetName"/><xsl:text> </xsl:text>
    <xsl:value-of select="cac:PostalAddress/cbc:CitySubdivisionName"/> / <xsl:value-of select="cac:PostalAddress/cbc:CityName"/>
  </xsl:template>
</xsl:stylesheet>
